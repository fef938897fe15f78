// Stand-in for the browser page that loads color2 in Silverlight's plug-in: it runs the app in real
// time. A line of standard input is a key name (Enter, H, Space, ...), pressed and released, or
// "click NAME"; the page is printed as text whenever it changes. End of input raises Exit.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using System.Windows.Input;

var lines = new BlockingCollection<string>();
new Thread(() =>
{
    for (string line; (line = Console.ReadLine()) != null;)
        lines.Add(line.Trim());
    lines.CompleteAdding();
}) { IsBackground = true }.Start();

var plugin = new Silverlight.Plugin(new color2.App());
var clock = Stopwatch.StartNew();
var last = TimeSpan.Zero;
string shown = null;
void Print()
{
    string screen = plugin.Screen;
    if (screen != shown)
        Console.WriteLine((shown = screen) + "\n--------");
}

while (!lines.IsCompleted)
{
    Print();
    if (lines.TryTake(out var line, 20))
    {
        if (line.StartsWith("click "))
        {
            string name = line[6..].Trim();
            if (!plugin.Click(name))
                Console.WriteLine("nothing shown is named " + name);
        }
        else if (Enum.TryParse(line, true, out Key key) && Enum.IsDefined(key))
        {
            plugin.KeyDown(key);
            Print();
            plugin.KeyUp(key);
        }
        else if (line != "")
            Console.WriteLine("not a key or a click: " + line);
    }
    var now = clock.Elapsed;
    plugin.Advance(now - last);
    last = now;
}
plugin.Exit();
