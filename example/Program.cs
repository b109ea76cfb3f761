// The start, in Unity's part: sends the component Awake and Start, then calls the method named on
// each line of standard input.
using System;
using System.Reflection;

public static class Program
{
    public static void Main()
    {
        var controller = new AdmobController();
        Send(controller, "Awake");
        Send(controller, "Start");
        for (string name; (name = Console.ReadLine()) != null;)
        {
            var method = typeof(AdmobController).GetMethod(name, Type.EmptyTypes);
            var result = method?.Invoke(controller, null);
            Console.WriteLine(method == null ? name + ": no such method" : result == null ? name : name + ": " + result);
        }
    }

    public static void Send(AdmobController controller, string message) =>
        typeof(AdmobController).GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(controller, null);
}
