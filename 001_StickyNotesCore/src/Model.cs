using System.Windows.Data;

namespace StickyNotes.Core
{
	/// <summary>
	/// The program's one configuration, note collection and sync manager, made by Init at start.
	/// </summary>
	public static class Model
	{
		public static string ExePath { get; private set; }
		public static Configuration Configuration { get; private set; }
		public static NoteCollection Notes { get; private set; }
		public static SyncManager SyncManager { get; private set; }

		public static void Init(string exePath)
		{
			ExePath = exePath;
			Configuration = new Configuration();
			Notes = new NoteCollection();
			SyncManager = new SyncManager();

			// The sync timer follows the settings.
			BindingOperations.SetBinding(SyncManager, SyncManager.AutoSyncEnabledProperty, new Binding("AutoSync") { Source = Configuration });
			BindingOperations.SetBinding(SyncManager, SyncManager.AutoSyncIntervalProperty, new Binding("AutoSyncInterval") { Source = Configuration });

			RegistryAccess.FixAutorun(exePath);

			// The sign-in window shows its info until an account is linked.
			if(!Configuration.Initialized)
			{
				Configuration.DisplayOAuthInfo = true;
				Configuration.Initialized = true;
			}

			// Restores the linked account; setting the client starts the first sync.
			if(Configuration.ClientType != null)
			{
				var client = ClientManager.CreateClientFactory(Configuration.ClientType).CreateClient();
				client.LoadConfiguration();
				SyncManager.Client = client;
			}
		}
	}
}
