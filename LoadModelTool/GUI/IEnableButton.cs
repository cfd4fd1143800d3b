/*
 * Declares two callbacks, one refreshing button icons and one enabling saving.
 */
namespace LoadModelTool.GUI
{
    public interface IEnableButton
    {
        void updateButtonIcons();
        void enableSaveButton();
    }
}
