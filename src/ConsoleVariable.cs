/*
 * Exposes a property marked with ConsoleVariableAttribute as a console command. The setter becomes
 * the command's method, and its parameters become ConsoleParameter entries. Run with no arguments
 * reads the getter and prints the current value next to the attribute's default. Run with
 * arguments is handed to the base command.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Rage;
using Rage.Attributes;

[Serializable]
internal class ConsoleVariable : ConsoleCommand
{
	private PropertyInfo property;

	private object defaultValue;

	private bool isTransient;

	public PropertyInfo Property
	{
		get
		{
			return property;
		}
		private set
		{
			property = value;
		}
	}

	public object DefaultValue
	{
		get
		{
			return defaultValue;
		}
		private set
		{
			defaultValue = value;
		}
	}

	public bool IsTransient
	{
		get
		{
			return isTransient;
		}
		private set
		{
			isTransient = value;
		}
	}

	public static ConsoleVariable CreateVariable(PluginHost owner, object instance, PropertyInfo propertyInfo)
	{
		if (propertyInfo == null)
		{
			throw new ArgumentNullException(Module.lw<string>(2934852721u));
		}
		// The attribute is required; a property without it throws ArgumentException.
		ConsoleVariableAttribute consoleVariableAttribute = propertyInfo.GetCustomAttributes(typeof(ConsoleVariableAttribute), inherit: true).FirstOrDefault() as ConsoleVariableAttribute;
		if (consoleVariableAttribute == null)
		{
			throw new ArgumentException(Module.ma<string>(1461713499u), Module.lx<string>(188222109u));
		}
		string text = consoleVariableAttribute.Name;
		string description = consoleVariableAttribute.Description;
		if (text == null)
		{
			// With no explicit name, a leading prefix is cut from the property name: as many
			// characters as the second looked-up string is long.
			if (propertyInfo.Name.StartsWith(Module.ly<string>(2810504881u)))
			{
				text = propertyInfo.Name.Substring(Module.ma<string>(4237181466u).Length);
			}
			else
			{
				text = propertyInfo.Name;
			}
		}
		else if (Regex.Match(text, Module.lz<string>(2357012806u)).Success)
		{
			throw new ArgumentException(Module.lw<string>(2220032323u), Module.lz<string>(878465606u));
		}
		object attributeDefaultValue = consoleVariableAttribute.DefaultValue;
		ConsoleVariable obj = new ConsoleVariable
		{
			Name = text,
			Description = description,
			IsTransient = consoleVariableAttribute.IsTransient,
			Owner = owner,
			Instance = instance,
			Method = propertyInfo.SetMethod,
			Property = propertyInfo,
			RunInFiber = consoleVariableAttribute.RunInFiber,
			DefaultValue = attributeDefaultValue
		};
		if (propertyInfo.SetMethod != null)
		{
			ParameterInfo[] parameters = propertyInfo.SetMethod.GetParameters();
			foreach (ParameterInfo parameterInfo in parameters)
			{
				ConsoleParameter item = ConsoleParameter.CreateFromParameter(obj, parameterInfo);
				obj.Parameters.Add(item);
			}
		}
		return obj;
	}

	public override GameFiber Run(string[] arguments)
	{
		// A null or empty argument array means "read the value"; any arguments go to the base Run.
		if (arguments == null || arguments.Length < 1)
		{
			if (property.GetMethod != null)
			{
				// Only in a host session without RunInFiber is the getter called inline, and null
				// is returned. In every other case a new GameFiber is started, and its name
				// includes the variable name.
				if (GameEngine.IsHostSession && !RunInFiber)
				{
					MethodInfo getMethod = property.GetMethod;
					object obj = InvokeMethod(getMethod, false, new object[0]);
					PrintValue(obj);
					return null;
				}
				return GameFiber.StartNew(PrintValueInFiber, Module.lx<string>(1153190061u) + Name + Module.ly<string>(1450596235u));
			}
			// A variable with no getter cannot be read, so calling Run without arguments throws.
			throw new InvalidOperationException(Module.ma<string>(2189094262u) + Name + Module.ly<string>(33355879u));
		}
		return base.Run(arguments);
	}

	public ConsoleVariable()
	{
	}

	private void PrintValue(object value)
	{
		string text;
		// Null gets placeholder text, and strings are wrapped in delimiters so that empty or blank
		// values stay visible.
		if (value == null)
		{
			text = Module.ly<string>(223683472u);
		}
		else if (value is string)
		{
			text = Module.lw<string>(2571238413u) + (string)value + Module.lz<string>(3974605610u);
		}
		else
		{
			text = value.ToString();
		}
		// A null default prints placeholder text instead.
		string text2 = defaultValue?.ToString();
		if (text2 == null)
		{
			text2 = Module.lw<string>(738850608u);
		}
		string text3 = text2;
		string text4 = Module.lx<string>(4000705429u) + text3 + Module.lz<string>(3553480839u);
		// The output is one line on the host console: the value, a separator, then the formatted
		// default.
		GameEngine.HostConsole.Print(text + Module.ly<string>(1128328882u) + text4);
	}

	private void PrintValueInFiber()
	{
		// Runs as the fiber body and does the same read-and-print as the inline path.
		MethodInfo getMethod = property.GetMethod;
		object value = InvokeMethod(getMethod, false, new object[0]);
		PrintValue(value);
	}
}
