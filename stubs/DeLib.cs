// Stand-in for the DEDITEC DELIB driver of the relay module that switches the vehicle CAN lines.
// It is not the driver: it offers only the members that the program calls, opens the one module
// and prints each output that is set to standard output as "RELAY <channel> <value>".
using System;

namespace DeLib
{
    public static class DeLibNET
    {
        public static uint DapiOpenModule(uint moduleID, uint moduleNr)
        {
            return 1;
        }

        public static void DapiDOSet1(uint handle, uint ch, uint data)
        {
            Console.WriteLine("RELAY {0} {1}", ch, data);
            Console.Out.Flush();
        }
    }
}
