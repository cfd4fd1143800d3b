/*
 * Names two directions of ISO conversion: toward the GUI (0) or the logic (1).
 */
namespace LoadModelTool.GUI
{
    public enum eISO_CONVERT : int
    {
        E_CONVERT_TO_GUI = 0,
        E_CONVERT_TO_LOGIC
    }
}
