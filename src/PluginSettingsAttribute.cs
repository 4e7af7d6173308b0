/*
 * Repeatable assembly-level plugin attribute that passes a name to PluginAttribute and adds a
 * settable display name.
 */
using Rage.Attributes;
using System;

[Serializable]
[AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = true)]
internal sealed class PluginSettingsAttribute : PluginAttribute
{
    private string displayName;
    
	internal PluginSettingsAttribute(string name)
		: base(name)
	{
	}
	
	public string DisplayName
	{
		get
		{
			return displayName;
		}
		set
		{
			displayName = value;
		}
	}
}
