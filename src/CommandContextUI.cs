using System;

namespace Elnerex.UsageLog.Client
{
    /// <summary>
    /// Describes the command context.
    /// </summary>
    [Serializable]
    public enum CommandContextUI
    {
        /// <summary>
        /// Command associated with the application.
        /// </summary>
        Application,

        /// <summary>
        /// Command executed using a context menu
        /// </summary>
        ContextMenu,

        /// <summary>
        /// Command executed using an office button
        /// ribbon application menu.
        /// </summary>
        RibbonApplicationMenu,

        /// <summary>
        /// Command executed using an office button
        /// ribbon menu.
        /// </summary>
        RibbonMenu,

        /// <summary>
        /// Command executed using an office button
        /// ribbon panel menu.
        /// </summary>
        RibbonPanelMenu,

        /// <summary>
        /// Command executed using an office button.
        /// </summary>
        RibbonButton,

        /// <summary>
        /// Command executed using an office button
        /// ribbon launch button.
        /// </summary>
        RibbonLaunchButton,

        /// <summary>
        /// Command executed using an office button
        /// from the ribbon gallery.
        /// </summary>
        RibbonGallery,

        /// <summary>
        /// Command executed using an office button
        /// from the ribbon group launcher.
        /// </summary>
        RibbonGroupLauncher,

        /// <summary>
        /// Command executed using a status bar button.
        /// </summary>
        StatusBarButton,

        /// <summary>
        /// Command executed using a status bar menu.
        /// </summary>
        StatusBarMenu,

        /// <summary>
        /// Command executed using the Quick Access Toolbar.    
        /// </summary>
        QuickAccessToolBar,

        /// <summary>
        /// Command executed using a keyboard shortcut.
        /// </summary>
        KeyBoardShortCut,

        /// <summary>
        /// Command executed using a task pane.
        /// </summary>
        TaskPane,

        /// <summary>
        /// Unknown command context.
        /// </summary>
        Unknown
    }
}
