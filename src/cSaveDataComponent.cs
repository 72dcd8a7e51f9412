/// The base of every component whose data cSaveDataManager saves, loads and deletes.

using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace ElneRex.SaveData
{
	/// <summary>
	/// Keeps its save data in a file of its own under Application.persistentDataPath.
	/// </summary>
	public abstract class cSaveDataComponent : MonoBehaviour
	{
	#region Data Store Methods
		/// <summary>
		/// Any actions to perform BEFORE data is saved.
		/// </summary>
		abstract protected void BeforeSave();

		/// <summary>
		/// Any actions to perform AFTER data is saved.
		/// </summary>
		abstract protected void AfterSave();

		/// <summary>
		/// Any actions to perform AFTER data is loaded.
		/// </summary>
		abstract protected void AfterLoad();

		/// <summary>
		/// Any actions to perform BEFORE data is deleted.
		/// </summary>
		abstract protected void BeforeDelete();

		/// <summary>
		/// Links the component's remote data, before its save is loaded.
		/// </summary>
		abstract protected void LinkRemoteData();

		/// <summary>
		/// Converts the loaded save object into the component's save data.
		/// </summary>
		public abstract void ObjectToSaveData(System.Object obj);

		/// <summary>
		/// DB syncing of the save data content on upload. Nothing calls it: there is no DB here.
		/// </summary>
		abstract protected void ProcessDBSyncForUpload(Dictionary<string,object> dict);

		/// <summary>
		/// Processing of the response of the DB sync down task. Nothing calls it: there is no DB here.
		/// </summary>
		abstract protected void ProcessDBSyncForDownload(Dictionary<string,object> dict);
	#endregion

	#region Manager methods
		/// <summary>
		/// Writes the save data to this component's file.
		/// </summary>
		internal void Save()
		{
			BeforeSave();

			Directory.CreateDirectory(Application.persistentDataPath);
			using(FileStream stream = File.Create(GetSavePath()))
			{
#pragma warning disable SYSLIB0011
				new BinaryFormatter().Serialize(stream, m_SaveData);
#pragma warning restore SYSLIB0011
			}

			AfterSave();
		}

		/// <summary>
		/// Reads the save data back, where this component's file exists.
		/// </summary>
		internal void Load()
		{
			if(File.Exists(GetSavePath()))
			{
				using(FileStream stream = File.OpenRead(GetSavePath()))
				{
#pragma warning disable SYSLIB0011
					ObjectToSaveData(new BinaryFormatter().Deserialize(stream));
#pragma warning restore SYSLIB0011
				}

				AfterLoad();
			}
		}

		/// <summary>
		/// Removes this component's file.
		/// </summary>
		internal void Delete()
		{
			BeforeDelete();
			File.Delete(GetSavePath());
		}

		internal void Link()
		{
			LinkRemoteData();
		}
	#endregion

	#region Private methods
		private string GetSavePath()
		{
			return Path.Combine(Application.persistentDataPath, GetType().Name + ".sav");
		}
	#endregion

	#region Protected members
		protected cSaveData m_SaveData;
	#endregion

		/// <summary>
		/// The base of every component's save data.
		/// </summary>
		[Serializable]
		public class cSaveData
		{
		}
	}
}
