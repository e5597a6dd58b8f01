// Stand-in for UnityEngine.Application: quitting is printed; the host then ends.
using System;

namespace UnityEngine;

public static class Application
{
    public static void Quit() => Console.WriteLine("Application.Quit");
}
