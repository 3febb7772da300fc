using System.Windows.Forms;

namespace AxSoldeTro
{
    /// <summary>
    ///Event signature for switchToStandardTool.
    /// </summary>
    public delegate void _DTSGraphEditorEvents_switchToStandardToolEventHandler(object sender, _DTSGraphEditorEvents_switchToStandardToolEvent e);

    /// <summary>
    ///Event signature for writeData.
    /// </summary>
    public delegate void _DTSGraphEditorEvents_writeDataEventHandler(object sender, _DTSGraphEditorEvents_writeDataEvent e);
}
