/// One remote data set: downloadable XML which can be used to tweak settings.

using System;
using System.Xml;

namespace ElneRex.RemoteData
{
	[Serializable]
	public class cRemoteData
	{
	#region Public members
		/// <summary>
		/// The name that components look the set up by.
		/// </summary>
		public string m_Name	= string.Empty;

		/// <summary>
		/// The address of the set's XML.
		/// </summary>
		public string m_URL		= string.Empty;

		/// <summary>
		/// The set's XML, once it is downloaded and processed.
		/// </summary>
		public XmlDocument m_Xml;
	#endregion
	}
}
