/*
 * Lists four icon states, with E_DISABLED as 0 and therefore the default value.
 */
namespace LoadModelTool.GUI
{
    public enum eMEASURE_ICON : int
    {
        E_DISABLED = 0,
        E_NOT_ENOUGH_MEASUREMENTS,
        E_WARNING,
        E_OK
    }
}
