/*
 * Wraps a reflected method marked with ConsoleCommandAttribute as a console command and runs it
 * from text arguments. Create reads the attribute to fix the name, description and fiber flag, and
 * builds one ConsoleParameter per method parameter. Run converts each argument string through its
 * ConsoleParameter, or compiles it as C# when it starts with a fixed marker, and fills missing
 * arguments with defaults. It then passes the array to InvokeMethod. InvokeMethod calls the method
 * on the stored instance, either inline or on a new GameFiber. It prints failures to the game
 * console and saves the command afterwards when it is a ConsoleVariable.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.CSharp;
using Rage;
using Rage.Attributes;

[Serializable]
internal class ConsoleCommand : Rage.HookMarshalByRefObject
{
	private PluginHost owner;

	private object instance;

	/// <summary>
	/// Excluded from serialization, so a deserialized copy of the command has this field null.
	/// </summary>
	[NonSerialized]
	private MethodInfo method;

	private string name;

	private string description;

	private List<ConsoleParameter> parameters;

	/// <summary>
	/// Copied from the attribute by Create; Run only consults it in a host session.
	/// </summary>
	private bool runInFiber;

	public string Name
	{
		get
		{
			return name;
		}
		protected set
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
		protected set
		{
			description = value;
		}
	}

	public PluginHost Owner
	{
		get
		{
			return owner;
		}
		protected set
		{
			owner = value;
		}
	}

	public object Instance
	{
		get
		{
			return instance;
		}
		protected set
		{
			instance = value;
		}
	}

	public MethodInfo Method
	{
		get
		{
			return method;
		}
		protected set
		{
			method = value;
		}
	}

	internal bool RunInFiber
	{
		get
		{
			return runInFiber;
		}
		set
		{
			runInFiber = value;
		}
	}

	public List<ConsoleParameter> Parameters
	{
		get
		{
			return parameters;
		}
		protected set
		{
			parameters = value;
		}
	}

	/// <summary>
	/// Protected, so instances come from Create or subclasses; the parameter list starts empty and
	/// Create fills it.
	/// </summary>
	protected ConsoleCommand()
	{
		parameters = new List<ConsoleParameter>();
	}

	/// <summary>
	/// Throws when method is null or carries no ConsoleCommandAttribute; the lookup includes
	/// inherited attributes and takes the first one found. An explicit attribute Name that matches
	/// a fixed pattern is rejected with ArgumentException.
	/// </summary>
	public static ConsoleCommand Create(PluginHost owner, object instance, MethodInfo method)
	{
		if (method == null)
		{
			throw new ArgumentNullException(Module.ly<string>(119247888u));
		}
		ConsoleCommandAttribute consoleCommandAttribute = method.GetCustomAttributes(typeof(ConsoleCommandAttribute), inherit: true).FirstOrDefault() as ConsoleCommandAttribute;
		if (consoleCommandAttribute == null)
		{
			throw new ArgumentException(Module.ma<string>(3857913606u), Module.ma<string>(1082445639u));
		}
		string text = consoleCommandAttribute.Name;
		string description = consoleCommandAttribute.Description;
		// Without an explicit name the method name is used; if it starts with a fixed prefix, that
		// prefix is cut off and underscores become dots, so prefix + A_B becomes the command A.B.
		if (text == null)
		{
			if (method.Name.StartsWith(Module.lz<string>(1715901059u)))
			{
				text = method.Name.Substring(Module.lz<string>(1715901059u).Length).Replace('_', '.');
			}
			else
			{
				text = method.Name;
			}
		}
		else if (Regex.Match(text, Module.lz<string>(2357012806u)).Success)
		{
			throw new ArgumentException(Module.ma<string>(4056706494u), Module.ma<string>(1082445639u));
		}
		ConsoleCommand command = new ConsoleCommand
		{
			Name = text,
			Description = description,
			Owner = owner,
			Instance = instance,
			Method = method,
			RunInFiber = consoleCommandAttribute.RunInFiber
		};
		// Parameters are stored in declaration order, which Run relies on to pair the i-th
		// argument with the i-th parameter.
		ParameterInfo[] methodParameters = method.GetParameters();
		foreach (ParameterInfo parameterInfo in methodParameters)
		{
			ConsoleParameter item = ConsoleParameter.CreateFromParameter(command, parameterInfo);
			command.parameters.Add(item);
		}
		return command;
	}

	/// <summary>
	/// Matches arguments to parameters by position: extra arguments are ignored, and a missing one
	/// takes the parameter's default or throws ArgumentException. Returns the fiber that was
	/// started, or null when the method ran inline.
	/// </summary>
	public virtual GameFiber Run(string[] args)
	{
		List<ConsoleParameter> list = parameters;
		object[] array = new object[list.Count];
		for (int i = 0; i < list.Count; i++)
		{
			ConsoleParameter parameter = list[i];
			object obj = null;
			if (i < args.Length)
			{
				string text = args[i];
				try
				{
					// An argument beginning with a fixed marker is compiled and evaluated as code
					// by EvaluateCode instead of being parsed by the parameter.
					obj = ((!text.StartsWith(Module.ma<string>(2537207165u))) ? parameter.ParseArgument(text) : EvaluateCode(text));
				}
				catch (Exception innerException)
				{
					// Rethrows any conversion failure with the original as inner exception, naming
					// the 1-based position and the target type; a failure on args[1] reports
					// position 2.
					throw new ArgumentException(Module.lz<string>(3039415479u) + text + Module.lx<string>(2566175510u) + (i + 1) + Module.lz<string>(1570412666u) + parameter.ParameterType.FullName, Module.ma<string>(3793175803u), innerException);
				}
			}
			else
			{
				if (!parameter.HasDefaultValue)
				{
					throw new ArgumentException(Module.ma<string>(1150236428u) + parameter.Name + Module.ly<string>(217757995u), Module.ly<string>(1296622100u));
				}
				obj = parameter.DefaultValue;
			}
			array[i] = obj;
		}
		// Outside a host session every command runs in a fiber; in a host session only commands
		// flagged RunInFiber do.
		InvokeMethod(method, !GameEngine.IsHostSession || RunInFiber, array, out var fiber);
		return fiber;
	}

	/// <summary>
	/// Compiles the expression into an in-memory assembly with debug information and returns the
	/// result of invoking a static method found in it. It checks a required prefix, strips a
	/// fixed-length lead, preprocesses the rest and wraps it in a fixed source template. Any
	/// compile error becomes an ArgumentException that does not list the errors.
	/// </summary>
	private object EvaluateCode(string expression)
	{
		if (!expression.StartsWith(Module.lw<string>(1429491374u)))
		{
			throw new ArgumentException(Module.lz<string>(3859223276u));
		}
		CSharpCodeProvider cSharpCodeProvider = new CSharpCodeProvider();
		CompilerParameters compilerParameters = new CompilerParameters();
		compilerParameters.CompilerOptions = Module.lx<string>(1829434077u);
		compilerParameters.IncludeDebugInformation = true;
		compilerParameters.ReferencedAssemblies.Add(Module.ly<string>(590986868u));
		compilerParameters.ReferencedAssemblies.Add(Module.lx<string>(1728916582u));
		compilerParameters.ReferencedAssemblies.Add(Module.lz<string>(454813994u));
		compilerParameters.ReferencedAssemblies.Add(Module.lz<string>(2208997572u));
		compilerParameters.ReferencedAssemblies.Add(Module.lw<string>(145211394u));
		// In a non-host session the plugin's main assembly is also referenced, so the snippet can
		// use its types.
		if (!GameEngine.IsHostSession)
		{
			string location = Rage.RemotePlugin.Instance.MainAssembly.Location;
			compilerParameters.ReferencedAssemblies.Add(location);
		}
		compilerParameters.ReferencedAssemblies.Add(Assembly.GetExecutingAssembly().Location);
		compilerParameters.GenerateExecutable = false;
		compilerParameters.GenerateInMemory = true;
		string text = expression.Substring(Module.ly<string>(1616577058u).Length);
		text = GameEngine.PreprocessCode(text);
		string text2 = string.Empty;
		// Picks the most common top-level namespace among the plugin assembly's types and inserts
		// it into the template. For types in A.X, A.Y and B, A wins 2 to 1. If no type has a
		// namespace, the key is null and nothing is inserted.
		if (!GameEngine.IsHostSession)
		{
			Assembly mainAssembly = Rage.RemotePlugin.Instance.MainAssembly;
			Dictionary<string, int> dictionary = new Dictionary<string, int>();
			Type[] types = mainAssembly.GetTypes();
			Type[] array = types;
			foreach (Type type in array)
			{
				string text3 = type.Namespace?.Split('.').FirstOrDefault();
				if (!string.IsNullOrWhiteSpace(text3))
				{
					dictionary.TryGetValue(text3, out var value);
					dictionary[text3] = ++value;
				}
			}
			string text4 = dictionary.OrderByDescending((KeyValuePair<string, int> up) => up.Value).FirstOrDefault().Key;
			if (text4 != null)
			{
				text2 = Module.lz<string>(2431511389u) + text4 + Module.lx<string>(315884403u);
			}
		}
		string text5 = Module.ma<string>(2406205066u) + text2 + Module.ma<string>(227115763u) + text + Module.ma<string>(3068848026u);
		CompilerResults compilerResults = cSharpCodeProvider.CompileAssemblyFromSource(compilerParameters, text5);
		if (compilerResults.Errors.HasErrors)
		{
			throw new ArgumentException(Module.lx<string>(214066127u), Module.lw<string>(1324488908u));
		}
		Type type2 = compilerResults.CompiledAssembly.GetType(Module.lz<string>(1523086126u), throwOnError: false);
		return type2.GetMethod(Module.lz<string>(1680406154u), BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, new object[0]);
	}

	/// <summary>
	/// Overload for callers that do not need the started fiber.
	/// </summary>
	protected object InvokeMethod(MethodInfo method, bool runInFiber, object[] arguments)
	{
		return InvokeMethod(method, runInFiber, arguments, out var _);
	}

	/// <summary>
	/// With runInFiber the call runs on a new GameFiber named after the command, and this returns
	/// null at once; otherwise it returns the method's result. Both paths catch every exception and
	/// print it, unwrapping TargetInvocationException to the method's own error, so invocation
	/// failures never reach the caller. A ConsoleVariable is saved only after a call that did not
	/// throw.
	/// </summary>
	protected virtual object InvokeMethod(MethodInfo method, bool runInFiber, object[] arguments, out GameFiber fiber)
	{
		object result = null;
		fiber = null;
		if (runInFiber)
		{
			fiber = GameFiber.StartNew(delegate
			{
				try
				{
					method.Invoke(instance, arguments);
					if (this is ConsoleVariable obj)
					{
						GameEngine.HostConsole.SaveVariable(null, obj);
					}
				}
				catch (TargetInvocationException ex2)
				{
					Rage.Game.Console.Print(Module.lw<string>(2323879896u) + ex2.InnerException.Message);
				}
				catch (Exception ex3)
				{
					Rage.Game.Console.Print(Module.lz<string>(682716657u) + ex3.Message);
				}
			}, Module.lz<string>(4024866166u) + Name + Module.ly<string>(1450596235u));
		}
		else
		{
			try
			{
				result = method.Invoke(instance, arguments);
				if (this is ConsoleVariable obj2)
				{
					GameEngine.HostConsole.SaveVariable(null, obj2);
				}
			}
			catch (TargetInvocationException ex)
			{
				Rage.Game.Console.Print(Module.ly<string>(2631905960u) + ex.InnerException.Message);
			}
			catch (Exception ex4)
			{
				Rage.Game.Console.Print(Module.ma<string>(2992102079u) + ex4.Message);
			}
		}
		return result;
	}
}
