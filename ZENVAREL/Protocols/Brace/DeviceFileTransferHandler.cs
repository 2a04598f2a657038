/*
 * Decodes the device's DFT text replies (file entries, data blocks, put confirmations, delete
 * results and errors) and forwards each as a typed call to the IDeviceFileTransfer destinations in
 * the data context. Process picks a parser by command; each parser splits the data on '|', checks
 * the field count, parses the fields and drops the message if any parse fails. Data blocks and put
 * confirmations must also pass a CRC16 check before they are forwarded. Bad data blocks and
 * malformed blocks add to two running error counts, which are plotted to any ITimePlot
 * destinations after each such error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols.Brace
{
    /// <summary>
    /// A message handler for processing DFT file transfer notifications from a device.
    /// </summary>
    [MLPTextMessageHandler]
    public class DeviceFileTransferHandler : MessageHandler, IMLPTextMessageHandler
    {
        /// <summary>
        /// Running totals for the life of this handler instance; both are read and changed only
        /// while holding m_oLock.
        /// </summary>
        int m_nTotalProtocolErrors;
        int m_nTotalChecksumErrors;
	    object m_oLock = new object();
         /// <summary>
        /// Initializes a new instance of the <see cref="DeviceFileTransferHandler"/> class.
        /// </summary>
        public DeviceFileTransferHandler() : base("DFT")
        {
        }

        /// <summary>
        /// Processes the specified Device File Transfer message.
        /// </summary>
        /// <param name="Message">The message to process.</param>
        /// <param name="DataContext">The data context additional parameters needed to process this message, including where to forward the result.</param>
        public void Process(MLPTextMessage Message, IDataContext DataContext)
        {
            // A message with no command, or with a command matched by none of the branches below,
            // is ignored without any reply or error.
            if ( !String.IsNullOrEmpty( Message.Command   ) )
            {
                if ( Message.CommandIs( "fe" ) )
                {
                    ProcessFileEntryCommand(DataContext, Message);
                    return;
                }
                if ( Message.CommandIs( "fd" ) )
                {
                    ProcessFileReceiveDataFromDeviceCommand(DataContext, Message);
                    return;
                }
                if ( Message.CommandIs( "fde" ) )
                {
                    ProcessFileReceiveDataFromDeviceError(DataContext, Message);
                    return;
                }
                else if ( Message.CommandIs( "fx" ) )
                {
                    ProcessFileDeleteResultCommand( DataContext, Message );
                    return;
                }
                else if ( Message.CommandIs( "fxx" )) 
                {
                    ProcessDeleteAllFilesResult(DataContext, Message);
                    return;
                }
                else if ( Message.CommandIs( "fr" ) )
                {
                    ProcessFilePutResponse( DataContext, Message );
                    return;
                }
                else if ( Message.CommandIs( "err" ) )
                {
                    ProcessFileErrorResponse( DataContext, Message );
                    return;
                }
            }
        }
        
        void ProcessFileEntryCommand( IDataContext dc, MLPTextMessage msg )
        {
            // File entry fields are path|size|lastModified, with size and time as decimal numbers;
            // fields past the third are ignored.
            var asData = msg.Data.Split( new[] {'|'} );
            if ( asData.Length >= 3 )
            {
                var strPath = asData[ 0 ];
                var strSize = asData[ 1 ];
                
                var strLastModified = asData[ 2 ];

                uint uSize;
                uint uLastModified;

                // The entry is dropped if the size or time is not a valid unsigned number or the
                // path is empty.
                if ( uint.TryParse( strSize, out uSize )
                  && !String.IsNullOrEmpty( strPath )
                  && uint.TryParse( strLastModified, out uLastModified ) )
                {
                    // The time counts seconds from 1970-01-01, so 86400 gives 1970-01-02; 0 means
                    // no time and becomes DateTime.MinValue.
                    var dtLastModified = uLastModified != 0 ? new DateTime( 1970, 1, 1 ).AddSeconds( uLastModified ) : DateTime.MinValue;
                    
                    dc.DataDestinations.Invoke<IDeviceFileTransfer>( 
                        x => x.ReceivedFileInfo( strPath, uSize, dtLastModified ) );
                }
            }
        }
        
        void ProcessFileReceiveDataFromDeviceCommand( IDataContext dc, MLPTextMessage msg )
        {
            // Only the base64 decode below can throw FormatException here; it is reported as a
            // protocol error, the same as a wrong field count.
            try
            {
                var asData = msg.Data.Split(new[] {'|'});
                // A data block needs exactly five fields: path|hex start offset|base64 data|hex
                // CRC16|more flag.
                if (asData.Length == 5)
                {
                    var strPath = asData[0];
                    var strStartingByte = asData[1];
                    var strDataBase64 = asData[2];
                    var strChecksum = asData[3];
                    var strMore = asData[4];

                    uint uFirstByte;
                    ushort uDataChecksum;

                    // If the offset or checksum is not valid hex, the block is dropped without
                    // reporting a protocol error.
                    if ( uint.TryParse( strStartingByte,
                      System.Globalization.NumberStyles.HexNumber,
                      System.Globalization.CultureInfo.InvariantCulture, out uFirstByte )
                      &&
                      ushort.TryParse( strChecksum,
                      System.Globalization.NumberStyles.HexNumber,
                      System.Globalization.CultureInfo.InvariantCulture, out uDataChecksum ) )
                    {
                        // Only an exact "+" means more blocks follow; any other text, including
                        // empty, marks the last block.
                        var bMore = String.Equals( strMore, "+", StringComparison.Ordinal );

                        var abyData = Convert.FromBase64String( strDataBase64 );
                        // The CRC is computed over the decoded bytes, not the base64 text, so the
                        // device's checksum must cover the raw data.
                        var uCheck = ChecksumCalculator.CalculateCRC16Checksum(abyData, 0, -1, 0xffff);

                        if ( uCheck == uDataChecksum )
                        {
                            dc.DataDestinations.Invoke<IDeviceFileTransfer>(
                                x => x.ReceivedFileData(strPath, uFirstByte, abyData, bMore));
                        }
                        else
                        {                            
                            dc.DataDestinations.Invoke<IDeviceFileTransfer>(
                                x => 
                                    x.ReceivedFileDataError( strPath, uFirstByte, DFTResultCode.BadChecksum ) );

	                        // The checksum count goes up under the lock before plotting, so the
	                        // plot reads the new total.
	                        lock ( m_oLock )
	                        {
								++m_nTotalChecksumErrors;
	                        }
                            PlotErrorData(dc);
                        }
                    }
                }
                else
                {
                    ReportProtocolError(dc);
                }
            }
            catch (FormatException)
            {
                ReportProtocolError(dc);
            }
        }

        /// <summary>
        /// A block with the wrong number of fields, or data that is not valid base64: the
        /// destinations are told, and the error is counted and plotted.
        /// </summary>
        private void ReportProtocolError(IDataContext dc)
        {
            dc.DataDestinations.Invoke<IDeviceFileTransfer>(
                x => 
                    x.ReceivedErrorResult( DFTResultCode.ProtocolError ) );

			lock ( m_oLock )
			{
				++m_nTotalProtocolErrors;
			}
            PlotErrorData(dc);
        }

        /// <summary>
        /// Both totals are copied together under the lock, then plotted outside it, so a point pair
        /// never mixes counts from before and after one increment.
        /// </summary>
        private void PlotErrorData(IDataContext dc)
        {
	        int nChecksum, nProtocol;

	        lock ( m_oLock )
	        {
		        nChecksum = m_nTotalChecksumErrors;
		        nProtocol = m_nTotalProtocolErrors;
	        }

            // One list holds a single point stamped with one shared time, so both series get a
            // point at the same instant.
            var Data = new List<Tuple<DateTime, double>>();
            var dtNow = DateTime.Now;
            Data.Add(new Tuple<DateTime, double>(dtNow, nChecksum));
            dc.DataDestinations.Invoke<ITimePlot>(tp => tp.Add(String.Empty, "Checksum errors", Data, null));
            // The list's only point is replaced with the protocol count, and the list is passed
            // again for the second series.
            Data[0] = new Tuple<DateTime, double>( dtNow, nProtocol );
            dc.DataDestinations.Invoke<ITimePlot>( tp => tp.Add( String.Empty, "Protocol errors", Data, null ) );
        }
        
        void ProcessFileReceiveDataFromDeviceError( IDataContext dc, MLPTextMessage msg )
        {
            var asData = msg.Data.Split( new[] { '|' } );
            // A data error reply needs exactly three fields: path|hex start offset|one-character
            // error code.
            if ( asData.Length == 3 )
            {
                var strPath = asData[ 0 ];
                var strStartingByte = asData[ 1 ];
                var strError = asData[ 2 ];

                uint uFirstByte;
                if ( uint.TryParse( strStartingByte,
                  System.Globalization.NumberStyles.HexNumber,
                  System.Globalization.CultureInfo.InvariantCulture, out uFirstByte ) )
                {
                    var Result = ParseErrorCode( strError );
                    dc.DataDestinations.Invoke<IDeviceFileTransfer>( 
                        x => x.ReceivedFileDataError( strPath, uFirstByte, Result ) );
                }
            }
        }

	    void ProcessFileDeleteResultCommand( IDataContext dc, MLPTextMessage msg )
	    {
		    var asData = msg.Data.Split( new[] { '|' } );
		    // A delete reply is path|result; any field count other than two is ignored.
		    if ( asData.Length == 2 )
		    {
			    var strPath = asData[ 0 ];
			    var strResult = asData[ 1 ];

	            // Success only when the result is exactly "k"; an empty result or any other text
	            // counts as failure.
	            bool bSuccess = (strResult.Length == 1 && strResult[ 0 ] == 'k');

                dc.DataDestinations.Invoke<IDeviceFileTransfer>( 
                    x => x.ReceivedDeleteFileResult( strPath, bSuccess ) );
            }
	    }

        void ProcessDeleteAllFilesResult( IDataContext dc, MLPTextMessage msg )
        {
            var asData = msg.Data.Split( new[] { '|' } );
            if ( asData.Length == 2 )
            {
                var strRequestId = asData[ 0 ];
                var strResult = asData[ 1 ];

                var bSuccess = ( strResult.Length == 1 && strResult[ 0 ] == 'k' );

                int nRequestId;
                // The request id is decimal; if it does not parse, nothing is forwarded.
                if ( int.TryParse( strRequestId, out  nRequestId ) )
                {
                    dc.DataDestinations.Invoke<IDeviceFileTransfer>(
                        x => x.ReceivedDeleteAllFilesResult( nRequestId, bSuccess ) );
                }
            }
        }

	    void ProcessFilePutResponse( IDataContext dc, MLPTextMessage msg )
	    {
		    var asData = msg.Data.Split( new[] { '|' } );
		    // A put response needs five fields: path|hex start offset|hex length|hex
		    // CRC16|one-character result code.
		    if ( asData.Length == 5 )
		    {
			    var strPath = asData[ 0 ];
			    var strStartingByte = asData[ 1 ];
			    var strLength = asData[ 2 ];
			    var strChecksum = asData[ 3 ];
			    var strError = asData[ 4 ];

                uint uFirstByte;
                short nLength;
			    ushort uDataChecksum;

                if ( uint.TryParse( strStartingByte,
                  System.Globalization.NumberStyles.HexNumber,
                  System.Globalization.CultureInfo.InvariantCulture, out uFirstByte )
                  && short.TryParse( strLength,
                  System.Globalization.NumberStyles.HexNumber,
                  System.Globalization.CultureInfo.InvariantCulture, out nLength )
                  &&
                  ushort.TryParse( strChecksum, 
                  System.Globalization.NumberStyles.HexNumber, 
                  System.Globalization.CultureInfo.InvariantCulture, out uDataChecksum ) )
	            {
					// The result code is parsed before the checksum is checked, but it is
					// forwarded only when the checksum matches.
					var Result = ParseErrorCode( strError );

                    // The checksum covers six bytes: the two length bytes, then the four offset
                    // bytes, each reversed from BitConverter order; on a little-endian host,
                    // length 0x0040 and offset 0x100 give 00 40 00 00 01 00.
                    var abChecksumData = BitConverter.GetBytes( nLength ).Reverse().Concat( BitConverter.GetBytes( uFirstByte ).Reverse() ).ToArray();

                    var uExpectedChecksum = ChecksumCalculator.CalculateCRC16Checksum(abChecksumData, 0, -1, 0xffff);

		            // A confirmation whose checksum does not match is dropped without any error
		            // call.
		            if ( uExpectedChecksum == uDataChecksum )
		            {
			            dc.DataDestinations.Invoke<IDeviceFileTransfer>( 
                            x => x.ReceivedDataConfirmation( strPath, uFirstByte, nLength, Result ) );
		            }	
	            }
		    }
	    }

        void ProcessFileErrorResponse( IDataContext dc, MLPTextMessage msg )
        {
            var asData = msg.Data.Split( new[] { '|' } );
            // At least two fields are needed, but only the first, the error code, is used.
            if ( asData.Length > 1 )
            {
				var strError = asData[ 0 ];

                var Error = ParseErrorCode( strError );
                // An "ok" code in an error reply is not forwarded.
                if ( Error != DFTResultCode.Ok )
                {
                    dc.DataDestinations.Invoke<IDeviceFileTransfer>(
                        x => x.ReceivedErrorResult( Error ) );
                }
            }
        }

	    DFTResultCode ParseErrorCode( string strErrorCode )
	    {
		    // Codes must be exactly one character; an empty or longer string gives UnknownError.
		    if ( strErrorCode.Length != 1 )
		    {
			    return DFTResultCode.UnknownError;
		    }

		    // The match is case-sensitive, so 'K' falls to the default and gives UnknownError.
		    switch ( strErrorCode[ 0 ] )
		    {
			    case '#': return DFTResultCode.BadChecksum;
			    case '6': return DFTResultCode.BadData;

                case 'k': return DFTResultCode.Ok;            
                case '?': return DFTResultCode.UnknownCommand;
                case 'r': return DFTResultCode.BadRoot;
                case 's': return DFTResultCode.SeekFailed;
                case 'o': return DFTResultCode.FileOpenFailed;
                case 'a': return DFTResultCode.BadDataBlockAddress;
                case 'l': return DFTResultCode.PathTooLong;
                case 'x': return DFTResultCode.FileDeleteDisabled;
                case 'f': return DFTResultCode.DeleteAllDisabled;
                case 'e': return DFTResultCode.DeleteFileFailed;
                case 'm': return DFTResultCode.SDMountFailed;
                case 'c': return DFTResultCode.SDCardMissing;
                case 'p': return DFTResultCode.ProtocolError;

                default: return DFTResultCode.UnknownError;
			}
	    }
    }
}
