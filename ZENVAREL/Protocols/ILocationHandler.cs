namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// A command interface for placing pins on a map.
	/// </summary>
	public interface ILocationHandler
		{
		/// <summary>
		/// Set a marker on the map. Markers have a name and a location. Setting a marker with the same name will replace the 
		/// position of the existing marker. The marker is placed at the given latitude and longitude.
		/// </summary>
		void SetMarker(IDataContext Context, string strChannel, string strName, string strLatitude, string strLongitude);

		/// <summary>
		/// Remove the marker with the given name.
		/// </summary>
		void ClearMarkers(IDataContext Context, string strChannel, string strName);

		/// <summary>
		/// Remove all the markers in the view.
		/// </summary>
		void ClearMarkers(IDataContext Context, string strChannel);
		}
	}
