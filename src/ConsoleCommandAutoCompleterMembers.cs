/*
 * Suggests completions for a dotted expression typed at the console. UpdateOptions splits the
 * trailing identifier run at its last dot into a type-or-namespace part and a member prefix. It
 * offers static members of a matching type from this assembly, or instance members of Vehicle or
 * Ped when the part starts with fixed prefixes, plus public types whose namespace equals the part.
 * A CompletionContext passed by ref carries the input, the split pieces and the names already
 * offered, so AddMember drops duplicates.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Rage;
using Rage.ConsoleCommands;

internal sealed class ConsoleCommandAutoCompleterMembers : ConsoleCommandAutoCompleter
{
	[StructLayout(LayoutKind.Auto)]
	private struct CompletionContext
	{
		public HashSet<string> SeenNames;

		public string input;

		public string MemberPrefix;

		public string TypeName;

		public ConsoleCommandAutoCompleterMembers Owner;
	}

	public ConsoleCommandAutoCompleterMembers(Type type)
		: base(type)
	{
	}

	protected internal override void UpdateOptions(string command)
	{
		CompletionContext context = default(CompletionContext);
		context.input = command;
		context.Owner = this;
		Options.Clear();
		string text = context.input.TrimStart('"');
		context.MemberPrefix = null;
		int start = 0;
		int end = text.Length - 1;
		// Scans back to the last character that is not a letter, digit, underscore or dot; the
		// identifier run starts right after it. For x(Rage.Ga, start is 2.
		for (int i = text.Length - 1; i >= 0; i--)
		{
			char c = text[i];
			if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
			{
				start = i + 1;
				break;
			}
		}
		// Empty input, or input ending in a non-identifier character such as a space, yields no
		// options.
		if (end < start)
		{
			return;
		}
		// The last dot splits type from member; for Rage.Ga, TypeName is Rage and MemberPrefix is
		// Ga. A dot lying before the run gives no options.
		end = text.LastIndexOf('.');
		if (end < 0)
		{
			end = 0;
		}
		if (end < start)
		{
			return;
		}
		context.TypeName = text.Substring(start, end - start);
		if (end + 1 < text.Length)
		{
			context.MemberPrefix = text.Substring(end + 1);
		}
		else
		{
			context.MemberPrefix = string.Empty;
		}
		context.SeenNames = new HashSet<string>();
		// Only the executing assembly is searched, by full type name; a match offers its public
		// static members and ends the update.
		Type type = (string.IsNullOrWhiteSpace(context.TypeName) ? null : Assembly.GetExecutingAssembly().GetType(context.TypeName, throwOnError: false));
		if (type != null)
		{
			AddMembers(type, staticOnly: true, ref context);
			return;
		}
		// Vehicle or Ped members depend on two fixed prefixes, and the namespace scan below runs
		// in either case.
		if (context.TypeName.StartsWith(Module.lx<string>(1434639047u)))
		{
			AddMembers(typeof(Vehicle), staticOnly: false, ref context);
		}
		else if (context.TypeName.StartsWith(Module.lz<string>(1834708375u)))
		{
			AddMembers(typeof(Ped), staticOnly: false, ref context);
		}
		Type[] types = Assembly.GetExecutingAssembly().GetTypes();
		foreach (Type candidate in types)
		{
			if (candidate.IsPublic && candidate.Namespace == context.TypeName)
			{
				AddMember(candidate.Name, Module.ma<string>(2403152080u), ref context);
			}
		}
	}

	private void AddMember(string name, string description, ref CompletionContext context)
	{
		if (context.SeenNames.Contains(name))
		{
			return;
		}
		context.SeenNames.Add(name);
		// Replaces the member prefix and the one character before it with a fixed separator plus
		// the name, so it assumes the split dot sits right before the prefix at the end of input.
		// The option's description is TypeName, not the description argument.
		string filterText = context.input.Substring(0, context.input.Length - (context.MemberPrefix.Length + 1)) + Module.ma<string>(622477450u) + name;
		AutoCompletionOption item = new AutoCompletionOption(filterText, filterText, context.TypeName) { FilterText = filterText };
		Options.Add(item);
	}

	private void AddMembers(Type type, bool staticOnly, ref CompletionContext context)
	{
		BindingFlags bindingAttr = (staticOnly ? BindingFlags.Static : BindingFlags.Instance) | BindingFlags.Public;
		PropertyInfo[] properties = type.GetProperties(bindingAttr);
		foreach (PropertyInfo propertyInfo in properties)
		{
			AddMember(propertyInfo.Name, Module.ly<string>(673265795u), ref context);
		}
		MethodInfo[] methods = type.GetMethods(bindingAttr);
		foreach (MethodInfo methodInfo in methods)
		{
			// Methods whose names start with either of two fixed prefixes are left out.
			if (!methodInfo.Name.StartsWith(Module.ly<string>(1891618255u)) && !methodInfo.Name.StartsWith(Module.ly<string>(972731629u)))
			{
				AddMember(methodInfo.Name, Module.ma<string>(403011256u), ref context);
			}
		}
	}
}
