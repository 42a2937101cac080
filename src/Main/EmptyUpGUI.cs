/*
 * Implements DownGUI with type NONE, accepting only NONE in IsdownGUIType and ignoring every unit
 * information update.
 */
using System.Windows.Forms;

namespace Main
{
    class EmptyUpGUI : DownGUI
    {
        public override DOWNGUITYPE GetDownGUIType()
        {
            return DOWNGUITYPE.NONE;
        }

        public override bool IsdownGUIType(DOWNGUITYPE upGUIType)
        {
           return upGUIType == DOWNGUITYPE.NONE;
        }

        public override void NewUnitInfo(UnitInfo unitInfo)
        {
            
        }
    }
}
