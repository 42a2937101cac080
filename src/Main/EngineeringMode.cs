/*
 * Tracks a fixed sequence of clicks in static state to switch on engineering mode.
 * Click_aboutServer sets C1, five Click_copyRight clicks step to ATP1, two Click_antiTermPro
 * clicks step to C6, three Click_copyRight clicks step to ZENDADOR, and Click_ZENDADOR steps to
 * ACTIVE. Each step relies on consecutive enum values, e.g. C5 + 1 = 6 = ATP1. A click out of
 * sequence resets to IDLE, while Click_aboutServer restarts at C1 unless already active.
 */
using System;

namespace Main
{
	 class EngineeringMode
	{
        private enum EngMode
        {
            IDLE = 0, C1 = 1, C2, C3, C4, C5, ATP1 = 6, ATP2, C6 = 8, C7, C8, ZENDADOR, ACTIVE
        }

        private static EngMode engMode;

        public static Boolean IsEngineeringMode()
        {
            return engMode == EngMode.ACTIVE;
        }

        public static void Clear()
        {
            engMode = EngMode.IDLE;
        }

        public static Boolean Click_antiTermPro()
        {
            if ((engMode >= EngMode.ATP1) && (engMode <= EngMode.ATP2))
            {
                engMode++;
                return true;
            } else
            {
                Clear();
                return false;
            }
        }

        public static Boolean Click_ZENDADOR()
        {
            // A ZENDADOR click while active leaves engineering mode.
            if (IsEngineeringMode())
            {
                Clear();
                URLStore.UpdateURLText();
                return true;
            }
            else if (engMode != EngMode.ZENDADOR)
            {
                Clear();
                URLStore.UpdateURLText();
                return false;
            }
            else
            {
                engMode++;
                URLStore.UpdateURLText();
                return true;
            }
        }

        public static Boolean Click_aboutServer()
        {
            // While active, this click cycles the host URL instead of restarting the sequence.
            if (IsEngineeringMode())
                URLStore.CycleHostURL();
            else
                engMode = EngMode.C1;
            return true;
        }

        public static Boolean Click_copyRight()
        {
            if (((engMode >= EngMode.C1) && (engMode <= EngMode.C5)) ||
                 ((engMode >= EngMode.C6) && (engMode <= EngMode.C8)))
            {
                engMode++;
                return true;
            }
            else
            {
                Clear();
                return false;
            }
        }

    }
}
