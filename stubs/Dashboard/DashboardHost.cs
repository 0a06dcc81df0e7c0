/*
 * STAND-IN of the server dashboard host. It does the host's part and no more: load the add-in
 * assembly, create each [ContainsCustomControl] PageProvider, take its name, image and pages, and
 * show each page's content control in a window titled with the page's name, with the provider's
 * image as icon and the page's help link. Closing the window disposes the page and the provider.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;

namespace Dashboard
{
    public static class DashboardHost
    {
        [STAThread]
        public static void Main(string[] args)
        {
            // Mono's X11 input-method code is not safe when windows open on several threads, as
            // the add-in's message boxes do from its workers: the host runs Mono without it.
            Environment.SetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE", "disabled");
            string path = args.Length > 0 ? args[0]
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VelraNia.dll");
            Application.EnableVisualStyles();
            List<Form> windows = Open(Assembly.LoadFrom(path));
            if (windows.Count == 0)
            {
                Console.Error.WriteLine("No dashboard page found in " + path);
                return;
            }
            int open = windows.Count;
            ApplicationContext context = new ApplicationContext();
            foreach (Form window in windows)
            {
                window.FormClosed += delegate { if (--open == 0) context.ExitThread(); };
                window.Show();
            }
            Application.Run(context);
        }

        /// <summary>
        /// Creates every page provider of the add-in and one window per page, as the dashboard does
        /// when it loads an add-in. The windows are returned unshown.
        /// </summary>
        public static List<Form> Open(Assembly addIn)
        {
            List<Form> windows = new List<Form>();
            foreach (Type type in addIn.GetTypes())
            {
                if (type.IsAbstract || !typeof(PageProvider).IsAssignableFrom(type)
                    || !type.IsDefined(typeof(ContainsCustomControlAttribute), false))
                {
                    continue;
                }
                PageProvider provider = (PageProvider)Activator.CreateInstance(type);
                System.Drawing.Icon image = provider.HostCreateImage();
                object[] pages = provider.HostCreatePages() as object[] ?? new object[0];
                List<Form> providerWindows = new List<Form>();
                foreach (object item in pages)
                {
                    ControlRendererPage page = item as ControlRendererPage;
                    if (page != null)
                    {
                        providerWindows.Add(CreateWindow(page, image));
                    }
                }
                int remaining = providerWindows.Count;
                foreach (Form window in providerWindows)
                {
                    window.FormClosed += delegate
                    {
                        if (--remaining == 0)
                        {
                            provider.Dispose();
                        }
                    };
                }
                windows.AddRange(providerWindows);
            }
            return windows;
        }

        private static Form CreateWindow(ControlRendererPage page, System.Drawing.Icon image)
        {
            Form window = new Form();
            // Like the dashboard's own window, the title is the dashboard's name with the page's
            // name after it, so it never equals a title the add-in gives its message boxes.
            window.Text = "Dashboard - " + page.Name;
            window.Icon = image;
            window.Size = new System.Drawing.Size(1024, 700);

            // The help topic is asked for before the content is shown, as the dashboard does.
            HelpTopicInfo help = page.HostCreateHelpTopicInfo();
            ControlRendererPageContent content = page.HostCreateContent();
            if (content != null && content.Control != null)
            {
                content.Control.Dock = DockStyle.Fill;
                window.Controls.Add(content.Control);
            }
            if (help != null && help.Uri != null)
            {
                LinkLabel link = new LinkLabel();
                link.Name = "HelpLink";
                link.Text = help.Uri.ToString();
                link.Dock = DockStyle.Bottom;
                window.Controls.Add(link);
            }
            window.FormClosed += delegate { page.Dispose(); };
            return window;
        }
    }
}
