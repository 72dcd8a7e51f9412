/// Saves, loads and deletes the data of every cSaveDataComponent on its game object.

using UnityEngine;

namespace ElneRex.SaveData
{
	public class cSaveDataManager : MonoBehaviour
	{
	#region Public methods
		/// <summary>
		/// Singleton accessor.
		/// </summary>
		/// <returns>The instance.</returns>
		public static cSaveDataManager GetInstance()
		{
			return m_sInstance;
		}

		/// <summary>
		/// Saves every save data component.
		/// </summary>
		public void SaveGame()
		{
			foreach(cSaveDataComponent component in gameObject.GetComponents<cSaveDataComponent>())
			{
				component.Save();
			}
		}

		/// <summary>
		/// Deletes the whole save.
		/// </summary>
		public void DeleteSaveGame()
		{
			foreach(cSaveDataComponent component in gameObject.GetComponents<cSaveDataComponent>())
			{
				component.Delete();
			}
		}
	#endregion

	#region Singleton
		private static cSaveDataManager m_sInstance = null;
	#endregion

	#region MonoBehaviour overrides
		/// <summary>
		/// The first instance is the singleton.
		/// </summary>
		void Awake()
		{
			if(m_sInstance == null)
			{
				m_sInstance = this;
			}
		}

		/// <summary>
		/// Links each component's remote data, then loads the saved game.
		/// </summary>
		void Start()
		{
			foreach(cSaveDataComponent component in gameObject.GetComponents<cSaveDataComponent>())
			{
				component.Link();
				component.Load();
			}
		}
	#endregion
	}
}
