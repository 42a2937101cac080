/*
 * Lets an implementer receive a parameterless NotifyComUpdate call.
 */
namespace Main
{
    interface IF_NotifyComChange
    {
        void NotifyComUpdate();
    }
}
