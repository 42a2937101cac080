/*
 * Lets an implementer receive characters one at a time through NewChar.
 */
namespace Main
{
    interface IF_ZENDADORTermFeed
    {
        void NewChar(char ch);
    }
}
