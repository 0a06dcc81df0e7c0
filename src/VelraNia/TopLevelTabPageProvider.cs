/*
 * Registers the add-in's top-level console tab with a fixed GUID, a localized name, a description,
 * an icon and one page.
 */
using System;
using System.Drawing;
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;

namespace VelraNia
{
    [ContainsCustomControl]
    public class TopLevelTabPageProvider : PageProvider
    {
        public TopLevelTabPageProvider() :
            base(new Guid("bc6078e3-6848-49fc-a746-c5df3cf114c6"),
            CtrlLanguage.GetGUIWindowName(), 
            PreDefine.GUI_DESCRIPTION)
        {
            // Each new provider gives the shared static page a new MyCustomWinformControl,
            // replacing any earlier one.
            m_SubTabPage.m_MyCustomWinformControl = new MyCustomWinformControl();
        }


        protected override Icon CreateImage()
        {
            return VelraNiaTopLevel.GenericIcon;
        }

        protected override Object CreatePages()
        {
            // The tab always holds exactly this one static page, which every provider instance
            // shares.
            return new Object[] { m_SubTabPage };
        }

        public static SubTabPage m_SubTabPage = new SubTabPage();

        protected override void Dispose(bool disposing)
        {
         
            CommFun.DebugTrace(".............. TopLevelTabPageProvider Dispose  <<<<");
      


            base.Dispose(disposing);
        }
    }
}
