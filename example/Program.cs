using System;
using System.Reflection;

// Runs one job's scene by name (as in JOBS.md, less "WeaponScript"), or each in turn.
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
