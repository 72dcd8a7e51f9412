/// Downloads and processes the remote data sets, then calls back the components registered for each.

using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

namespace ElneRex.RemoteData
{
	public class cRemoteDataManager : MonoBehaviour
	{
	#region Public methods
		/// <summary>
		/// Singleton accessor.
		/// </summary>
		/// <returns>The instance.</returns>
		public static cRemoteDataManager GetInstance()
		{
			return m_sInstance;
		}

		/// <summary>
		/// Gets the data set with that name, or null where no set has it.
		/// </summary>
		public cRemoteData GetRemoteDataSetWithName(string name)
		{
			return m_RemoteDataSets.Find(remoteData => remoteData.m_Name == name);
		}

		/// <summary>
		/// Registers a callback for when the named data set has been processed.
		/// </summary>
		public static void RegisterComponent(Action<cRemoteData, string> callback, string name)
		{
			if(!m_sCallbacks.ContainsKey(name))
			{
				m_sCallbacks[name] = new List<Action<cRemoteData, string>>();
			}

			m_sCallbacks[name].Add(callback);
		}
	#endregion

	#region Public members
		public List<cRemoteData> m_RemoteDataSets = new List<cRemoteData>();
	#endregion

	#region Singleton
		private static cRemoteDataManager m_sInstance = null;

		private static Dictionary<string, List<Action<cRemoteData, string>>> m_sCallbacks = new Dictionary<string, List<Action<cRemoteData, string>>>();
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
		/// Downloads and processes each set's XML, then calls back, once, whoever registered for it.
		/// </summary>
		void Start()
		{
			foreach(cRemoteData remoteData in m_RemoteDataSets)
			{
				remoteData.m_Xml = new XmlDocument();
				remoteData.m_Xml.Load(remoteData.m_URL);

				if(m_sCallbacks.TryGetValue(remoteData.m_Name, out List<Action<cRemoteData, string>> callbacks))
				{
					m_sCallbacks.Remove(remoteData.m_Name);

					foreach(Action<cRemoteData, string> callback in callbacks)
					{
						callback(remoteData, remoteData.m_Name);
					}
				}
			}
		}
	#endregion
	}
}
