using System;
using System.Reflection;

// Runs one job's scene by name (one of those README.md lists), or each in turn.
public static class Program
{
	public static void Main(string[] args)
	{
		foreach (MethodInfo job in typeof(Jobs).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
			if (args.Length == 0 || string.Equals(args[0], job.Name, StringComparison.OrdinalIgnoreCase))
			{
				Console.WriteLine("== " + job.Name);
				job.Invoke(null, null);
			}
	}
}
