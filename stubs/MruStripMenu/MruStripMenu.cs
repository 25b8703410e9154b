// Stand-in for MruStripMenu, outside code that no registry serves: the recent files of a menu, kept in the registry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace NKnobMan.Templatizer
{
	/// <summary>Recent files, the newest first, at most maxEntries, kept under a registry key</summary>
	public class MruStripMenu
	{
		public delegate void ClickedHandler(int number, string filename);

		private readonly ClickedHandler _clickedHandler;
		private readonly string _registryKeyName;
		private readonly int _maxEntries;
		protected readonly List<KeyValuePair<string, string>> Files = new List<KeyValuePair<string, string>>();

		protected MruStripMenu(ClickedHandler clickedHandler, string registryKeyName, bool loadFromRegistry, int maxEntries)
		{
			_clickedHandler = clickedHandler;
			_registryKeyName = registryKeyName;
			_maxEntries = maxEntries;
			if (loadFromRegistry)
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryKeyName))
					for (int i = 1; key != null && i <= maxEntries && key.GetValue("File" + i) is string fileName; i++)
						Files.Add(new KeyValuePair<string, string>(fileName, Path.GetFileName(fileName)));
		}

		public void AddFile(string fileName, string displayName)
		{
			Files.RemoveAll(file => file.Key == fileName);
			Files.Insert(0, new KeyValuePair<string, string>(fileName, displayName));
			if (Files.Count > _maxEntries)
				Files.RemoveAt(_maxEntries);
			ShowFiles();
		}

		public void SaveToRegistry()
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(_registryKeyName))
				for (int i = 1; i <= _maxEntries; i++)
					if (i <= Files.Count)
						key.SetValue("File" + i, Files[i - 1].Key);
					else
						key.DeleteValue("File" + i, false);
		}

		protected ToolStripMenuItem NewMenuItem(int number)
		{
			KeyValuePair<string, string> file = Files[number - 1];
			return new ToolStripMenuItem(number + " " + file.Value, null, (sender, e) => _clickedHandler(number, file.Key)) { ToolTipText = file.Key };
		}

		protected virtual void ShowFiles()
		{
		}
	}

	/// <summary>The recent files shown in the menu in place of a placeholder item</summary>
	public class MruStripMenuInline : MruStripMenu
	{
		private readonly ToolStripMenuItem _owningMenu;
		private readonly ToolStripMenuItem _placeholder;
		private readonly List<ToolStripMenuItem> _items = new List<ToolStripMenuItem>();

		public MruStripMenuInline(ToolStripMenuItem owningMenu, ToolStripMenuItem recentFileMenuItem, ClickedHandler clickedHandler, string registryKeyName, bool loadFromRegistry, int maxEntries)
			: base(clickedHandler, registryKeyName, loadFromRegistry, maxEntries)
		{
			_owningMenu = owningMenu;
			_placeholder = recentFileMenuItem;
			_placeholder.Visible = false;
			ShowFiles();
		}

		protected override void ShowFiles()
		{
			foreach (ToolStripMenuItem item in _items)
				_owningMenu.DropDownItems.Remove(item);
			_items.Clear();
			int index = _owningMenu.DropDownItems.IndexOf(_placeholder);
			for (int number = 1; number <= Files.Count; number++)
			{
				_items.Add(NewMenuItem(number));
				_owningMenu.DropDownItems.Insert(index + number, _items[number - 1]);
			}
		}
	}
}
