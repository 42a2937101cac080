/*
 * Abstract base whose subclasses report their DOWNGUITYPE, test a given type against it, and
 * accept new UnitInfo.
 */
namespace Main {
    abstract class DownGUI {
        public enum DOWNGUITYPE { NONE, DOWNLOADS, UGRADES, MULTIUNIT };

        public abstract DOWNGUITYPE GetDownGUIType();
        public abstract bool IsdownGUIType(DOWNGUITYPE downGUIType);
        public abstract void NewUnitInfo(UnitInfo unitInfo);
    };
};
