// Stand-in for the phone's vibration motor (Microsoft.Devices.VibrateController), a device that a
// desktop lacks: each vibration is printed to standard output.
using System;

namespace Microsoft.Devices
{
    public class VibrateController
    {
        public static readonly VibrateController Default = new VibrateController();

        public void Start(TimeSpan duration)
        {
            // Prints rather than vibrating; the tests read this output.
            Console.WriteLine("vibrate " + duration.TotalMilliseconds + " ms");
        }
    }
}
