/*
 * Describes one parameter of a console command and turns a typed-in string argument into a value
 * of that parameter's type. CreateFromParameter reads the reflected parameter and its optional
 * ConsoleCommandParameterAttribute once, and the resulting object then only serves reads and
 * ParseArgument calls. To parse, a parser type is looked up by its
 * ConsoleCommandArgumentParserAttribute: first in the executing assembly, then, outside a host
 * session, in the remote plugin's main assembly. If neither has one, built-in parsers for enums,
 * Model, Entity subclasses and other types are used.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Rage;
using Rage.Attributes;
using Rage.ConsoleCommands;

[Serializable]
internal class ConsoleParameter : HookMarshalByRefObject
{
	private string name;

	private string description;

	private Type parameterType;

	private object defaultValue;

	private Type autoCompleterType;

	private ConsoleParameter()
	{
	}

	public string Name
	{
		get
		{
			return name;
		}
		private set
		{
			name = value;
		}
	}

	public string Description
	{
		get
		{
			return description;
		}
		private set
		{
			description = value;
		}
	}

	public Type ParameterType
	{
		get
		{
			return parameterType;
		}
		private set
		{
			parameterType = value;
		}
	}

	public string ParameterTypeName => parameterType.FullName;

	public Type AutoCompleterType
	{
		get
		{
			return autoCompleterType;
		}
		private set
		{
			autoCompleterType = value;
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

	/// <summary>
	/// True only when the default is non-null, so an optional parameter whose default is null
	/// counts as having no default.
	/// </summary>
	public bool HasDefaultValue => DefaultValue != null;

	public static ConsoleParameter CreateFromParameter(ConsoleCommand command, ParameterInfo parameter)
	{
		string parameterName = null;
		string parameterDescription;
		Type completerType;
		// Only the first matching attribute is used; without one, the reflected name is kept and
		// there is no description or completer.
		if (parameter.GetCustomAttributes(typeof(ConsoleCommandParameterAttribute), inherit: true).FirstOrDefault() is ConsoleCommandParameterAttribute consoleCommandParameterAttribute)
		{
			parameterDescription = consoleCommandParameterAttribute.Description;
			if (consoleCommandParameterAttribute.Name != null)
			{
				parameterName = consoleCommandParameterAttribute.Name;
				// Only an explicitly given name is checked against the pattern, and a match throws
				// ArgumentException; the reflected parameter name is never checked.
				if (Regex.Match(parameterName, Module.lx<string>(3631660957u))
					.Success)
				{
					throw new ArgumentException(Module.ly<string>(1772619024u), Module.lx<string>(7290618u));
				}
			}
			else
			{
				parameterName = parameter.Name;
			}
			completerType = consoleCommandParameterAttribute.AutoCompleterType;
		}
		else
		{
			parameterName = parameter.Name;
			parameterDescription = null;
			completerType = null;
		}
		object parameterDefaultValue = null;
		// Only optional parameters carry a default, so required ones keep null here.
		if (parameter.HasDefaultValue)
		{
			parameterDefaultValue = parameter.DefaultValue;
		}
		return new ConsoleParameter
		{
			Name = parameterName,
			Description = parameterDescription,
			ParameterType = parameter.ParameterType,
			AutoCompleterType = completerType,
			DefaultValue = parameterDefaultValue
		};
	}

	internal object ParseArgument(string argument)
	{
		// A new parser is built on every call, so each parse scans the assembly types again.
		ConsoleCommandArgumentParser consoleCommandArgumentParser = GetArgumentParser();
		return consoleCommandArgumentParser.Parse(argument);
	}

	private ConsoleCommandArgumentParser GetArgumentParser()
	{
		Type type = parameterType;
		Type[] types = Assembly.GetExecutingAssembly().GetTypes();
		Type parserType = FindParserType(types);
		// The plugin's main assembly is searched only when the executing assembly has no parser
		// and this is not a host session.
		if (parserType == null && !GameEngine.IsHostSession)
		{
			types = RemotePlugin.Instance.MainAssembly.GetTypes();
			parserType = FindParserType(types);
		}
		if (parserType != null)
		{
			// The parser is built through a public or non-public constructor that takes the
			// parameter type as its single argument.
			return (ConsoleCommandArgumentParser)Activator.CreateInstance(parserType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[1] { type }, System.Globalization.CultureInfo.InvariantCulture);
		}
		// Order matters: an enum or Model check wins before the Entity subclass check, and
		// everything else falls to the primitive parser.
		if (type.IsEnum)
		{
			return new EnumArgumentParser(type);
		}
		if (type == typeof(Model))
		{
			return new ModelArgumentParser(type);
		}
		if (type.IsSubclassOf(typeof(Entity)))
		{
			return new ConsoleCommandArgumentParserEntities(type);
		}
		return new PrimitiveArgumentParser(type);
	}

	/// <summary>
	/// Works in two passes: one for a parser listing the exact type, then one for a parser listing
	/// a base class. IsSubclassOf does not match implemented interfaces or the type itself.
	/// </summary>
	private Type FindParserType(Type[] types)
	{
		Type type = parameterType;
		Type parserType = null;
		Type[] array = types;
		foreach (Type candidate in array)
		{
			if (candidate.GetCustomAttributes(typeof(ConsoleCommandArgumentParserAttribute), inherit: true).FirstOrDefault() is ConsoleCommandArgumentParserAttribute consoleCommandArgumentParserAttribute && consoleCommandArgumentParserAttribute.SupportedTypes.Contains(type))
			{
				parserType = candidate;
				// In the exact-match pass, the first type in array order wins.
				break;
			}
		}
		if (parserType == null)
		{
			Type[] array2 = types;
			foreach (Type candidate2 in array2)
			{
				if (candidate2.GetCustomAttributes(typeof(ConsoleCommandArgumentParserAttribute), inherit: true).FirstOrDefault() is ConsoleCommandArgumentParserAttribute consoleCommandArgumentParserAttribute2)
				{
					Type[] supportedTypes = consoleCommandArgumentParserAttribute2.SupportedTypes;
					foreach (Type supportedType in supportedTypes)
					{
						if (type.IsSubclassOf(supportedType))
						{
							parserType = candidate2;
							// This break only leaves the inner loop, so the scan goes on and the
							// last matching type in array order is the one returned.
							break;
						}
					}
				}
			}
		}
		return parserType;
	}
}
