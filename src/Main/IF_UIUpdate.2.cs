/*
 * Lets an implementer receive a parameterless ui_Update call.
 */
namespace Main
{
    interface IF_UIUpdate
    {
        void ui_Update();
    }
}
