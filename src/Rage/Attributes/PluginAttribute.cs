using System;

namespace Rage.Attributes
{
	/// <summary>
	/// Describes a plugin that is contained in an <see cref="T:System.Reflection.Assembly"/>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = true)]
	[Serializable]
	public class PluginAttribute : Attribute
	{
		private string pluginName;

		private string pluginDescription;

		private string pluginAuthor;

		private string pluginEntryPoint;

		private string pluginExitPoint;

        /// <summary>
        /// The resolved Type fields are marked NonSerialized, so after the attribute is serialized
        /// and read back they are null while the name strings survive.
        /// </summary>
        [NonSerialized]
        private Type pluginEntryType;

        [NonSerialized]
        private Type pluginExitType;

        [NonSerialized]
        private Type pluginExtensionType;

        private string supportUrl;

        private bool prefersSingleInstance;

        private bool shouldRunMidPause;

        private bool isYieldScaled;

        internal Type EntryType
        {
            get
            {
                return pluginEntryType;
            }
            set
            {
                pluginEntryType = value;
            }
        }

        internal Type ExitType
        {
            get
            {
                return pluginExitType;
            }
            set
            {
                pluginExitType = value;
            }
        }

        internal Type ExtensionType
        {
            get
            {
                return pluginExtensionType;
            }
            set
            {
                pluginExtensionType = value;
            }
        }

        /// <summary>
        /// Returns null when no entry type has been resolved, never an empty string.
        /// </summary>
        internal string EntryTypeName
        {
            get
            {
                if (EntryType != null)
                {
                    return EntryType.FullName;
                }
                return null;
            }
        }

        internal string ExitTypeName
        {
            get
            {
                if (ExitType != null)
                {
                    return ExitType.FullName;
                }
                return null;
            }
        }

        internal string ExtensionTypeName
        {
            get
            {
                if (ExtensionType != null)
                {
                    return ExtensionType.FullName;
                }
                return null;
            }
        }

		/// <summary>
		/// Initialises a new instance of the <see cref="T:Rage.Attributes.PluginAttribute"/> class.
		/// </summary>
		/// <param name="name">Defines the name that will be used when displaying information about the plugin.</param>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="name"/> is <see langword="null"/>.</exception>
		public PluginAttribute(string name)
		{
			// A null name is rejected here so Name is never null unless the getter is used before
			// construction completes.
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			pluginName = name;
		}

		/// <summary>
		/// Gets or sets the name of the plugin.
		/// </summary>
		/// <value>The name as a <see cref="T:System.String"/>.</value>
		/// <exception cref="T:System.ArgumentNullException">An attempt is made to set this property to <see langword="null"/>.</exception>
		public string Name
		{
			get
			{
				return pluginName;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				pluginName = value;
			}
		}

		/// <summary>
		/// Gets or sets the description of the plugin.
		/// </summary>
		/// <value>The description as a <see cref="T:System.String"/>.</value>
		/// <exception cref="T:System.ArgumentNullException">An attempt is made to set this property to <see langword="null"/>.</exception>
		public string Description
		{
			get
			{
				return pluginDescription;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				pluginDescription = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the plugins author.
		/// </summary>
		/// <value>The name as a <see cref="T:System.String"/>.</value>
		///  <exception cref="T:System.ArgumentNullException">An attempt is made to set this property to <see langword="null"/>.</exception>
		public string Author
		{
			// Author never returns null or blank; an unset, empty or whitespace-only author reads
			// as "Unknown Author".
			get
			{
				string text = pluginAuthor;
				if (string.IsNullOrWhiteSpace(text))
				{
					text = "Unknown Author";
				}
				return text;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				pluginAuthor = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the entry point of the plugin.
		/// </summary>
		/// <value>The name as a <see cref="T:System.String"/>.</value>
		/// <exception cref="T:System.ArgumentNullException">An attempt is made to set this property to <see langword="null"/>.</exception>
		public string EntryPoint
		{
			get
			{
				return pluginEntryPoint;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				pluginEntryPoint = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the exit point of the plugin.
		/// </summary>
		/// <value>The name as a <see cref="T:System.String"/>.</value>
		/// <exception cref="T:System.ArgumentNullException">An attempt is made to set this property to <see langword="null"/>.</exception>
		public string ExitPoint
		{
			get
			{
				return pluginExitPoint;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				pluginExitPoint = value;
			}
		}

		/// <summary>
		/// Gets or sets the support URL of the plugin.
		/// </summary>
		/// <value>The URL as a <see cref="T:System.String"/>.</value>
        public string SupportUrl
        {
            get
            {
                return supportUrl;
            }
            set
            {
                supportUrl = value;
            }
        }

        /// <summary>
        /// Gets or sets whether this plugin should be the only instance allowed.
        /// </summary>
        public bool PrefersSingleInstance
        {
            get
            {
                return prefersSingleInstance;
            }
            set
            {
                prefersSingleInstance = value;
            }
        }

        /// <summary>
        /// Gets or sets whether this plugin should tick while the pause menu is open.
        /// </summary>
        public bool ShouldTickInPauseMenu
        {
            get
            {
                return shouldRunMidPause;
            }
            set
            {
                shouldRunMidPause = value;
            }
        }

        /// <summary>
        /// Gets or sets whether this plugin is yield scaled.
        /// </summary>
        public bool IsYieldScaled
        {
            get
            {
                return isYieldScaled;
            }
            set
            {
                isYieldScaled = value;
            }
        }

        /// <summary>
        /// Returns the stored author without the "Unknown Author" fallback, so callers can tell
        /// whether an author was actually set.
        /// </summary>
        internal string GetRawAuthor() => pluginAuthor;
	}
}
