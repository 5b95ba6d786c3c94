// Test helper: appSettings for a test, read through a fresh client configuration (once System.Web has run, Mono no longer reads tests/App.config).
using System;
using System.Configuration;
using System.Reflection;

namespace Tests
{
	public class TestSettings : IDisposable
	{
		private static readonly FieldInfo ConfigSystemField = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
		private object _saved;

		/// <summary>Settings as name, value, name, value ... over those of tests/App.config, until Dispose.</summary>
		public TestSettings(params string[] nameValues)
		{
			Type client = typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
			_saved = ConfigSystemField.GetValue(null);
			object fresh = Activator.CreateInstance(client, true);
			ConfigSystemField.SetValue(null, fresh);
			((System.Configuration.Internal.IInternalConfigSystem)fresh).GetSection("appSettings");
			Configuration config = (Configuration)client.GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fresh);
			for (int i = 0; i + 1 < nameValues.Length; i += 2)
			{
				config.AppSettings.Settings.Remove(nameValues[i]);
				config.AppSettings.Settings.Add(nameValues[i], nameValues[i + 1]);
			}
		}

		public void Dispose()
		{
			ConfigSystemField.SetValue(null, _saved);
		}
	}
}
