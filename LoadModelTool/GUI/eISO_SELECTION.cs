/*
 * Chooses between ISO and non-ISO, with ISO as 0 and thus the default value.
 */
namespace LoadModelTool.GUI
{
    public enum eISO_SELECTION : int
    {
        E_ISO = 0,
        E_NON_ISO,
    }
}
