/*
 * Lets an implementer receive whole strings through NewLine.
 */
namespace Main
{
    interface IF_ZENDADORTermLine
    {
        void NewLine(string line);
    }
}
