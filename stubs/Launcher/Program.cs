// The phone's launcher: `dotnet run --project stubs/Launcher` starts the app, prints the shown
// page whenever the main looper settles, and reads one command a line from standard input.
using System;
using System.Threading;
using Android.OS;
using SOLDANEX.Launcher;

var phone = Phone.Start();
var printed = -1L;
var console = new object();

void PrintIfSettled(bool force = false)
{
    lock (console)
    {
        if ((force || Looper.MainLooper.Generation != printed) && Looper.MainLooper.IsSettled(TimeSpan.FromMilliseconds(300)))
        {
            Console.WriteLine("----------------------------------------");
            Console.Write(phone.Screen());
            printed = Looper.MainLooper.Generation;
        }
    }
}

void WaitPrinted()
{
    while (!phone.Ended && (Looper.MainLooper.Generation != printed || !Looper.MainLooper.IsSettled(TimeSpan.FromMilliseconds(300))))
    {
        PrintIfSettled();
        Thread.Sleep(20);
    }
}

new Thread(() =>
{
    while (!phone.Ended)
    {
        PrintIfSettled();
        Thread.Sleep(50);
    }
}) { IsBackground = true }.Start();

string line;
while (!phone.Ended && (line = Console.ReadLine()) != null)
{
    WaitPrinted();
    var error = phone.Run(line);
    if (error != null)
        Console.WriteLine(error);
    phone.WaitSettled();
    PrintIfSettled(force: line.Trim() == "show");
}
WaitPrinted();
if (phone.Ended)
    Console.WriteLine("[the app has ended]");
