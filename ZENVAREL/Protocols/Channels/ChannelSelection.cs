using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using ZENVAREL.Protocols.UI.Design;


namespace ZENVAREL.Protocols.Channels
{
    /// <summary>
    /// Stores a collection of channel IDs that specify which data channels an object is interested in.
    /// </summary>
    /// <remarks>
    /// Access to the selected channel IDs is synchronized with an internal lock.
    /// </remarks>
    [Editor( typeof( ChannelEditor ), typeof( UITypeEditor ) )]
    public class ChannelSelection : IChannelFilter, INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region Public properties

        /// <summary>
        ///   Raised before the value of a property changes.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        ///   Raised after the value of a property has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
	    #endregion

        /// <summary>
        /// Fired before the state changes so listeners can read the old value; called outside the
        /// lock so handlers can re-enter this object.
        /// </summary>
        void RaisePropertyChanging( [CallerMemberName] string strPropertyName = null )
        {
            EventHelper.Dispatch( PropertyChanging, this, strPropertyName );
        }

        void RaisePropertyChanged( [CallerMemberName] string strPropertyName = null )
        {
            EventHelper.Dispatch( PropertyChanged, this, strPropertyName );
        }

        /// <summary>
        /// Guards m_SelectedChannelIds; the two flags are volatile so IncludeAll and IncludeDefault
        /// can be read without taking the lock.
        /// </summary>
        object m_oLock = new object();
        HashSet<string> m_SelectedChannelIds = new HashSet<string>();
        volatile bool m_bSelectAll = true;
        volatile bool m_bIncludeDefault = true;

        /// <summary>
        /// Create a new channel selection initialized to automatically include all topics
        /// </summary>
        public ChannelSelection()
        {
        }

        /// <summary>
        /// Save this object to an XML document
        /// </summary>
        /// <param name="xDoc">Document writer to save to</param>
        public void Save( XmlWriter xDoc )
        {
            // Holding the lock for the whole write keeps the saved flags and IDs consistent with
            // each other even if another thread edits the selection meanwhile.
            lock ( m_oLock )
            {
                xDoc.WriteStartElement( "Channels" );
                xDoc.WriteElementString( "auto", XmlConvert.ToString( m_bSelectAll ) );
                xDoc.WriteElementString( "default", XmlConvert.ToString( m_bIncludeDefault ) );

                // IDs in the set are already sanitized to valid XML characters, so
                // WriteElementString won't reject them.
                foreach ( var strChannelId in m_SelectedChannelIds )
                {
					xDoc.WriteElementString( "selected", strChannelId );
                }

                xDoc.WriteEndElement();
            }
        }

        /// <summary>
        /// Load the state of this object from a previously saved state
        /// </summary>
        /// <param name="xnSavedState"></param>
        public void Load( XmlNode xnSavedState )
        {
            lock ( m_oLock )
            {
                // A missing "Channels" element leaves the current state untouched instead of
                // resetting it.
                XmlNode xnChannels = xnSavedState.SelectSingleNode( "Channels" );
                if ( xnChannels != null )
                {
                    // Each flag keeps its present value when its element is absent; a value that
                    // isn't a valid XML boolean makes XmlConvert throw and stops the load part way
                    // through.
                    XmlNode xnAutoChannels = xnChannels.SelectSingleNode( "auto/text()" );
                    if ( xnAutoChannels != null )
                    {
                        m_bSelectAll = XmlConvert.ToBoolean( xnAutoChannels.Value );    
                    }

		            XmlNode xnDefaultChannels = xnChannels.SelectSingleNode( "default/text()" );
		            if ( xnDefaultChannels != null )
		            {
			            m_bIncludeDefault = XmlConvert.ToBoolean( xnDefaultChannels.Value );
		            }

                    // The ID set is replaced, not merged, whenever a "Channels" element exists,
                    // even one with no "selected" children.
                    m_SelectedChannelIds.Clear();

                    foreach ( XmlNode xnChannelId in xnChannels.SelectNodes( "selected/text()" ) )
                    {
						// Saved IDs are sanitized again so a hand-edited file can't add characters
						// that Save couldn't write back.
						string strId = ChannelSelection.SanatizeId( xnChannelId.Value );
                        m_SelectedChannelIds.Add( strId );
                    }
                }
            }
        }

        /// <summary>
        /// Get the number of channels currently selected.
        /// </summary>
        public int Count
        {
            get
            {
                lock ( m_oLock )
                {
                    return m_SelectedChannelIds.Count;
                }
            }
        }

        /// <summary>
        /// Get or set the list of channel IDs included in this selection.
        /// </summary>
        [DefaultValue( new string[] {} )]
        [NotifyParentProperty( true )]
        [Description( "Channels that this visualizer will show data for" )]
        public string[] SelectedIds
        {
            get
            {
                lock ( m_oLock )
                {
	                // Returns a copy so callers can enumerate it without holding the lock.
	                return m_SelectedChannelIds.ToArray();
                }
            }

            set
            {
	            // The changing and changed events wrap the whole replacement, so listeners see one
	            // change rather than one per ID.
	            RaisePropertyChanging( "SelectedIds" );

                lock ( m_oLock )
                {
                    // Add takes the same lock again; this is fine because Monitor locks are
                    // re-entrant for the owning thread. A null value throws after the set is
                    // cleared, leaving it empty.
                    m_SelectedChannelIds.Clear();
                    foreach ( var strChannel in value )
                    {
                        this.Add( strChannel );    
                    }                    
                }
                
                RaisePropertyChanged( "SelectedIds" );
            }
        }

        /// <summary>
        /// Get or set whether or not the current selection includes all channels
        /// </summary>
        /// <remarks>
        /// When true, all channel IDs are matched.
        /// </remarks>
        [DefaultValue( true )]
        [NotifyParentProperty( true )]
        [Description( "Display data from all channels")]
        public bool IncludeAll
        {
            get
            {
                return m_bSelectAll;
            }

            set
            {
                // Events are raised only on a real change, so setting the same value twice is
                // silent.
                if ( m_bSelectAll != value )
                {
                    RaisePropertyChanging();
                    m_bSelectAll = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Determines whether data from the default (unnamed) channel is included  when IncludeAll is false.
        /// </summary>
        [DefaultValue( true )]
        [NotifyParentProperty( true )]
        [Description( "Display data from the default (empty) channel")]
        public bool IncludeDefault
        {
            get
            {
                return m_bIncludeDefault;
            }

            set
            {
                if ( m_bIncludeDefault != value )
                {
                    RaisePropertyChanging();
                    m_bIncludeDefault = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Indicate whether or not a specificed channel ID is part of this selection.
        /// </summary>
        /// <param name="strId"></param>
        /// <returns>True if the id <paramref name="strId"/> matches the include rules.  That is, IncludeAll is true,
        /// IncludeDefault is true and <paramref name="strId"/> is empty, or
        /// <paramref name="strId"/> is in the collection of SelectedIds.  This method is thread-safe.
        /// </returns>
        public bool IncludeChannel( string strId )
        {
            var strSanatizedId = SanatizeId( strId );

            lock ( m_oLock )
            {
                // Order of precedence: IncludeAll matches everything; otherwise an empty or null
                // ID matches only through IncludeDefault, since Add never stores an empty ID.
                return m_bSelectAll 
                       || ( m_bIncludeDefault && String.IsNullOrEmpty( strSanatizedId ) )
                       || m_SelectedChannelIds.Contains( strSanatizedId );
            }
        }

        /// <summary>
        /// Add the specified Channel ID to the collection of SelectedIds.
        /// </summary>
        /// <param name="strId">A valid channel ID string, can be empty but not null.</param>
        public void Add( string strId )
        {
            if (strId == null)
            {
                throw new ArgumentNullException("strId");
            }
            
            var strSanatizedId = SanatizeId( strId );

            lock (m_oLock)
            {
                // Empty IDs (including those that become empty after sanitizing) are never stored;
                // the default channel is represented by IncludeDefault instead.
                if (!string.IsNullOrEmpty(strSanatizedId))
                {
                    if (!m_SelectedChannelIds.Contains(strSanatizedId))
                    {
                        m_SelectedChannelIds.Add(strSanatizedId);
                    }
                }
            }
        }

        /// <summary>
        /// Remove the channel ID from this selection.
        /// </summary>
        /// <param name="strId">Any channel ID, this method handles santitizing the ID.</param>
        /// <remarks>If <paramref name="strId"/> wasn't included in the selection, this method does nothing.</remarks>
        public void Remove( string strId )
        {
            // Null is accepted here and sanitizes to the empty string, which is never in the set,
            // so nothing is removed.
            var strSelectedId = ChannelSelection.SanatizeId( strId );
            
            lock (m_oLock)
            {
                if (m_SelectedChannelIds.Contains(strSelectedId))
                {
                    m_SelectedChannelIds.Remove(strSelectedId);
                }
            }
        }

        /// <summary>
        /// Determine if the current selection includes the specified channel ID.
        /// </summary>
        /// <param name="strId">Any valid channel ID, this method handles santizing the ID</param>
        /// <returns>True if <paramref name="strId"/> is currently in the selection.</returns>
        public bool Contains( string strId )
        {
            var strSelectedId = ChannelSelection.SanatizeId( strId );

            lock (m_oLock)
            {
                return m_SelectedChannelIds.Contains(strSelectedId);
            }
        }

        /// <summary>
        /// Clear all included channel IDs and set the include default flag to false.
        /// </summary>
        public void Clear()
        {
            lock ( m_oLock )
            {
                // Raises no property events, so bound views aren't told of this change.
                m_SelectedChannelIds.Clear();
                m_bIncludeDefault = false;
            }
        }

        /// <summary>
        /// Return a useful representation of the current selection as a string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Snapshots each value once so the branches below work on one consistent view, though
            // the three reads aren't atomic together.
            var asIds = this.SelectedIds;
	        var bAll = this.IncludeAll;
			var bDefault = this.IncludeDefault;

	        // The default channel counts as one channel, e.g. two IDs plus default gives "3
	        // channels".
	        var nCount = asIds.Length;
	        if ( bDefault  )
	        {
				++nCount;
	        }

            // IncludeAll wins over every other setting.
            if ( bAll )
            {
                return "All (auto)";
            }
            else if ( asIds.Length == 0 )
            {
                return bDefault 
                    ? "Default" 
                    : "No channels";
            }
            else if ( nCount > 1)
            {
                return String.Format( "{0} channels", nCount );
            }
            else if (bDefault)
            {
				return "Default";				
            }
            else
            {
                lock ( m_oLock )
                {
                    return String.Format( "[{0}]", asIds[ 0 ] );    
                }
            }
        }

        /// <summary>
        /// Returns an empty string for null or empty input. Otherwise it returns the ID unchanged
        /// when every character is legal in XML, and drops the illegal ones when not, so saved IDs
        /// always round-trip through XML.
        /// </summary>
        static string SanatizeId( string strId )
        {
            if ( String.IsNullOrEmpty( strId ) )
            {
                return String.Empty;
            }

            try
            {
                return XmlConvert.VerifyXmlChars( strId );
            }
            catch (XmlException)
            {
                return new string( strId.Where( x => XmlConvert.IsXmlChar( x ) ).ToArray() );
            }
        }
    }
}
