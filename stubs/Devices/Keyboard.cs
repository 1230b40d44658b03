// STAND-IN (plain device stand-in, not the platform's PresentationCore): System.Windows.Input.Keyboard
// as GalbeRex uses it. There is no keyboard device to ask here, so no lock key reads as toggled unless
// the environment variable GALBEREX_KEYS_TOGGLED lists it (comma-separated Key names, e.g.
// "Capital,Scroll,NumLock"). The Key enum is the platform's own (WindowsBase).
using System.Linq;

namespace System.Windows.Input
{
    public static class Keyboard
    {
        public static bool IsKeyToggled(Key key) =>
            (Environment.GetEnvironmentVariable("GALBEREX_KEYS_TOGGLED") ?? "").Split(',').Select(s => s.Trim()).Contains(key.ToString());
    }
}
