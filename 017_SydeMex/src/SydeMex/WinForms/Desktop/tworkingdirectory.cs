using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
#else
using SydeMex.Common;
#endif
using System.Windows.Forms.Design;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
	/// <summary>
	/// Working folder for a cube's temporary files: the system temp folder or a custom one, each
	/// with a random subfolder per instance.
	/// </summary>
	[Serializable]
	public class TWorkingDirectory : IStreamedObject
	{
		internal bool fUseSystemTemp = true;

		internal string fCustomDirectory = "";

		private string fRandomDirectory;

		private EventHandler fUseSystemTempChanged;

		[MethodImpl(MethodImplOptions.NoInlining)]
		~TWorkingDirectory()
		{
			// The finalizer removes the random subfolder. Reading RandomDirectory here can pick a
			// new name, and then nothing is deleted.
			DeleteDatasetDirectory();
		}

		[DefaultValue(true)]
		[Description("Tells the cube to use the system temporary directory as a working directory")]
		public bool UseSystemTemp
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fUseSystemTemp;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (fUseSystemTemp != value)
				{
					fUseSystemTemp = value;
					// The random subfolder name is dropped, so the next use picks a new folder
					// under the new base; the old folder is not deleted.
					fRandomDirectory = null;
					fUseSystemTempChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		internal event EventHandler UseSystemTempChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				EventHandler eventHandler = fUseSystemTempChanged;
				EventHandler original;
				do
				{
					original = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(original, value);
					eventHandler = Interlocked.CompareExchange(ref fUseSystemTempChanged, value2, original);
				}
				while ((object)eventHandler != original);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				EventHandler eventHandler = fUseSystemTempChanged;
				EventHandler original;
				do
				{
					original = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(original, value);
					eventHandler = Interlocked.CompareExchange(ref fUseSystemTempChanged, value2, original);
				}
				while ((object)eventHandler != original);
			}
		}

		[Editor(typeof(FolderNameEditor), typeof(UITypeEditor))]
		[Description("Defines the custom working directory for the cube if other than system temporary directory is desired to be used")]
		[DefaultValue("")]
		public string CustomDirectory
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fCustomDirectory;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!(fCustomDirectory == value))
				{
					// The value is trimmed and a trailing separator is added, so callers can join
					// a file name straight on.
					string text = value.Trim();
					if (text == "")
					{
						// Clearing the folder returns early and keeps the current random subfolder
						// name.
						fCustomDirectory = "";
						return;
					}
					if (text[text.Length - 1] == Path.DirectorySeparatorChar)
					{
						fCustomDirectory = text;
					}
					else
					{
						fCustomDirectory = text + Path.DirectorySeparatorChar;
					}
					fRandomDirectory = null;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetDirectory()
		{
			// The system temp folder is used while the flag is set or when no custom folder is
			// given.
			if (fUseSystemTemp || string.IsNullOrEmpty(fCustomDirectory))
			{
				return Path.GetTempPath();
			}
			string text = fCustomDirectory.Trim();
			if (text[text.Length - 1] == Path.DirectorySeparatorChar)
			{
				return text;
			}
			return text + Path.DirectorySeparatorChar;
		}

		[Browsable(false)]
		public string RandomDirectory
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (string.IsNullOrEmpty(fRandomDirectory))
				{
					TWorkingDirectory tWorkingDirectory = this;
					string someText = GetDirectory();
					char directorySeparatorChar = Path.DirectorySeparatorChar;
					// The name is chosen once and reused until a setting changes, e.g. temp path +
					// "x3k9q2ab.c1z" + separator.
					tWorkingDirectory.fRandomDirectory = someText + Path.GetRandomFileName() + directorySeparatorChar;
				}
				return fRandomDirectory;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void PrepareDatasetDirectory()
		{
			string randomDirectory = RandomDirectory;
			if (Directory.Exists(randomDirectory))
			{
				// Old files are deleted one by one; the first failure stops the loop and the
				// remaining files stay.
				string[] files = Directory.GetFiles(randomDirectory);
				try
				{
					foreach (string path in files)
					{
						File.Delete(path);
					}
				}
				catch
				{
				}
			}
			else
			{
				Directory.CreateDirectory(randomDirectory);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void CreateDatasetDirectory()
		{
			string randomDirectory = RandomDirectory;
			if (!Directory.Exists(randomDirectory))
			{
				Directory.CreateDirectory(randomDirectory);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void DeleteDatasetDirectory()
		{
			string randomDirectory = RandomDirectory;
			if (!Directory.Exists(randomDirectory))
			{
				return;
			}
			try
			{
				// Deletes the whole subfolder with its contents; failures, such as files still
				// open, are ignored.
				Directory.Delete(randomDirectory, recursive: true);
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IStreamedObject.WriteStream(BinaryWriter writer, object options)
		{
			TStreamUtils.WriteTag(writer, Tags.tgWorkingDirectory);
			TStreamUtils.WriteTag(writer, Tags.tgWorkingDirectory_UseSystemTemp);
			TStreamUtils.WriteBoolean(writer, fUseSystemTemp);
			TStreamUtils.WriteTag(writer, Tags.tgWorkingDirectory_CustomDirectory);
			TStreamUtils.WriteString(writer, fCustomDirectory);
			TStreamUtils.WriteTag(writer, Tags.tgWorkingDirectory_RandomDirectory);
			TStreamUtils.WriteString(writer, fRandomDirectory);
			TStreamUtils.WriteTag(writer, Tags.tgWorkingDirectory_EOT);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IStreamedObject.ReadStream(BinaryReader reader, object options)
		{
			// The flag and custom folder are restored through their setters; the stored random
			// folder is skipped, as each instance keeps its own.
			TStreamUtils.CheckTag(reader, Tags.tgWorkingDirectory);
			bool flag = false;
			while (!flag)
			{
				switch (TStreamUtils.ReadTag(reader))
				{
				case Tags.tgWorkingDirectory_UseSystemTemp:
					UseSystemTemp = TStreamUtils.ReadBoolean(reader);
					break;
				case Tags.tgWorkingDirectory_CustomDirectory:
					CustomDirectory = TStreamUtils.ReadString(reader);
					break;
				case Tags.tgWorkingDirectory_EOT:
					flag = true;
					break;
				default:
					TStreamUtils.SkipValue(reader);
					break;
				}
			}
		}
	}
}
