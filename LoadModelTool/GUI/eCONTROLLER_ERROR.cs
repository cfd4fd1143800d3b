/*
 * Lists controller error codes; a missing model file name is code 0.
 */
namespace LoadModelTool.GUI
{
    public enum eCONTROLLER_ERROR : int
    {
        E_MODEL_FILENAME_MISSING = 0,
    }
}
