/*
 * STAND-IN of the server dashboard SDK (Microsoft.WindowsServerSolutions.*), which can't run here.
 * It holds only the members the add-in calls; the host side (DashboardHost) reaches the protected
 * members through internal wrappers, as the real dashboard does through its own plumbing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsServerSolutions.Administration.ObjectModel
{
    /// <summary>Marks a page provider whose pages show a custom WinForms control.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ContainsCustomControlAttribute : Attribute
    {
    }

    /// <summary>A top-level dashboard tab: an id, a name, a description, an image and its pages.</summary>
    public abstract class PageProvider : IDisposable
    {
        protected PageProvider(Guid id, string name, string description)
        {
            Id = id;
            Name = name;
            Description = description;
        }

        public Guid Id { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }

        protected virtual Icon CreateImage() { return null; }
        protected virtual object CreatePages() { return new object[0]; }
        protected virtual void Dispose(bool disposing) { }

        public void Dispose()
        {
            Dispose(true);
        }

        internal Icon HostCreateImage() { return CreateImage(); }
        internal object HostCreatePages() { return CreatePages(); }
    }

    /// <summary>A page whose content is a WinForms control.</summary>
    public abstract class ControlRendererPage : IDisposable
    {
        protected ControlRendererPage(Guid id, string name, string description)
        {
            Id = id;
            Name = name;
            Description = description;
        }

        public Guid Id { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }

        protected virtual ControlRendererPageContent CreateContent() { return null; }
        protected virtual HelpTopicInfo CreateHelpTopicInfo() { return null; }
        protected virtual void Dispose(bool disposing) { }

        public void Dispose()
        {
            Dispose(true);
        }

        internal ControlRendererPageContent HostCreateContent() { return CreateContent(); }
        internal HelpTopicInfo HostCreateHelpTopicInfo() { return CreateHelpTopicInfo(); }
    }

    /// <summary>Wraps the control a page shows.</summary>
    public class ControlRendererPageContent
    {
        private ControlRendererPageContent(Control control)
        {
            Control = control;
        }

        public Control Control { get; private set; }

        public static ControlRendererPageContent Create(Control control)
        {
            return new ControlRendererPageContent(control);
        }
    }

    /// <summary>The help link of a page: a web address, or a help file and a topic in it.</summary>
    public class HelpTopicInfo
    {
        public HelpTopicInfo(Uri uri)
        {
            Uri = uri;
        }

        public HelpTopicInfo(string helpFile, string topic)
        {
            Uri = new Uri(helpFile + topic, UriKind.RelativeOrAbsolute);
        }

        public Uri Uri { get; private set; }
    }

    /// <summary>Any error the dashboard object model reports.</summary>
    public class CustomException : Exception
    {
    }

    public enum RoleTypes
    {
        SessionHost,
        AppSharing,
    }

    public class DeploymentSettings
    {
        /// <summary>This machine runs no remote-desktop deployment, so it reports no roles.</summary>
        public List<RoleTypes> Roles { get { return null; } }
    }

    public class ApplicationManager
    {
        public bool HasRemoteApps { get { return false; } }
    }

    public class SessionCollectionManager
    {
        public bool DeploymentSessionHostRoleEnabled { get { return false; } }
    }

    /// <summary>The remote-desktop deployment of this server: none here.</summary>
    public class RemoteSessionManagerObject : IDisposable
    {
        public DeploymentSettings DeploymentSettings { get { return new DeploymentSettings(); } }
        public ApplicationManager ApplicationManager { get { return new ApplicationManager(); } }
        public SessionCollectionManager SessionCollectionManager { get { return new SessionCollectionManager(); } }

        public void Dispose()
        {
        }
    }
}
