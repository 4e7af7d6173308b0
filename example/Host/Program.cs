using System;

internal static class Program
{
    private static void Main()
    {
        new GameHost().Run(Console.In);
    }
}
