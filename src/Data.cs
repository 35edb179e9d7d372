/*
 * Plain record classes that hold one receiver, one channel's settings, or one interval's sensor,
 * diagnostic or lookup data as public fields. Most data records carry receiverRecID, channelIndex,
 * recDateTime and intervalIndex, which tie a row to a receiver, a channel and a sampling interval.
 * Every class except ReceiverRec has a Clear method, and its constructor calls it, so a new object
 * and a reset one hold identical defaults. The classes share no state and hold no logic beyond
 * setting defaults, so callers fill and read the fields directly.
 */
using System;

namespace TormeLio
{    
   /// <summary>
   /// Per-channel settings keyed by receiverRecID plus channelIndex; its rain collector type and
   /// increment fields have the same names and types as those in ISSDataRec and RainDataRec.
   /// </summary>
   public class ChannelRec
   {      
      public int    receiverRecID;
      public byte   channelIndex;
      public string channelName;
      public byte   channelType;
      public byte   repeater;
      public byte   rainCollectorType;
      public float  rainCollectorInc;
      public byte   settings;

      // DataRecord class constructor
      public ChannelRec()
      {         
         // Delegating to Clear keeps construction and reset in step, so a new field only needs its
         // default written once, inside Clear.
         Clear();
      }

      // To set the field values to their defaults.
      public void Clear()
      {
         receiverRecID       = 0;
         channelIndex        = 0;
         channelName         = "";
         channelType         = 0;
         repeater             = 0;
         // Byte.MaxValue (255) rather than 0, so a cleared channel holds a different collector
         // type from one set to type 0.
         rainCollectorType   = Byte.MaxValue;
         rainCollectorInc    = 0;
         settings            = 0;
      }
   } // end of ChannelRec class

   // -----------------------------------------
   /// <summary>
   /// One row of the Receivers table.
   /// </summary>
   public class ReceiverRec
   {
      public int    receiverRecID;
      public string receiverName;
      public string receiverLoc;
      public short  elevation;
      public float  latitude;
      public float  longitude;
      public byte   timeZone;
      public byte   DSNow;
      public byte   intervalIndex;
      public string HWRev;
      public string FWRev;
      public string BWRev;
      public byte   receiverType;
      public byte   settings;

      /// <summary>
      /// No Clear exists here; the constructor sets the strings to empty instead of null and sets
      /// intervalIndex, while every other numeric field keeps the zero the runtime gives it.
      /// </summary>
      public ReceiverRec()
      {
         receiverName = "";
         receiverLoc = "";
         intervalIndex = 10;
         HWRev = "";
         FWRev = "";
         BWRev = "";
      }
   } // end of ReceiverRec class

   // -----------------------------------------
   public class ISSDataRec
   {
      /// <summary>
      /// Carries temperature, humidity, wind, rain, ET, UV and solar fields in one row; the same
      /// names and types appear split across TempHumDataRec, WindDataRec and RainDataRec.
      /// </summary>
      public int     receiverRecID;
      public byte    channelIndex;
      public DateTime recDateTime;
      public Int16   tempOut;
      public Int16   hiTempOut;
      public Int16   lowTempOut;
      public byte    humOut;
      public Int16   windSpeed;
      public Int16   scalerAvgWindDir;
      public Int16   hiWindSpeed;
      public byte    hiWindDir;
      public byte    dominantDir;
      public Int16   dewPoint;
      public Int16   lowWindChill;
      public Int16   heatIndex;
      public Int16   THSWIndex;
      public byte    rainCollectorType;
      public float   rainCollectorInc;
      public Int16   totalRainClicks;
      public Int16   hiRainRate;
      public Int16   ET;
      public byte    UV;
      public byte    hiUV;
      public Int16   solarRad;
      public Int16   hiSolarRad;
      public byte    intervalIndex;  // zero based index used to identify 5,10,15,20 and 30 min intervals

      // DataRecord class constructor
      public ISSDataRec()
      {         
         Clear();
      }

      // To set the field values to their defaults.
      public void Clear()
      {
         receiverRecID     = 0;
         // Each Clear in this file sets this same fixed timestamp, so a comparison against the
         // default written for one record type also holds for the others.
         recDateTime       = new DateTime(1973, 1, 1, 0, 0, 0);
         channelIndex      = 0;
         // Temperatures, dew point and the derived indices default to Int16.MaxValue (32767),
         // while humidity, wind speed, rain counts and ET default to 0, so a zero in those latter
         // fields looks the same as a cleared one.
         tempOut           = Int16.MaxValue;
         hiTempOut         = Int16.MaxValue;
         lowTempOut        = Int16.MaxValue;
         humOut            = 0;
         windSpeed         = 0;
         scalerAvgWindDir  = 0;
         hiWindSpeed       = 0;
         // Byte-sized direction fields default to 255 and the averaged direction to 0.
         hiWindDir         = Byte.MaxValue;
         dominantDir       = Byte.MaxValue;
         dewPoint          = Int16.MaxValue;
         lowWindChill      = Int16.MaxValue;
         heatIndex         = Int16.MaxValue;
         THSWIndex         = Int16.MaxValue;
         rainCollectorType = Byte.MaxValue;
         rainCollectorInc  = 0;
         totalRainClicks   = 0;
         hiRainRate        = 0;
         ET                = 0;
         // UV bytes default to 255 and the Int16 solar fields to 32767, following the same
         // max-of-type pattern as the temperatures.
         UV                = Byte.MaxValue;
         hiUV              = Byte.MaxValue;
         solarRad          = Int16.MaxValue;
         hiSolarRad        = Int16.MaxValue;
         intervalIndex     = 0;
      }
   } // end of ISSDataRec class

   // -----------------------------------------
   public class TempHumDataRec
   {      
      /// <summary>
      /// Holds only the temperature, humidity, dew point and heat index subset of the ISS fields,
      /// with the same defaults.
      /// </summary>
      public int      receiverRecID;
      public byte     channelIndex;
      public DateTime recDateTime;
      public Int16    tempOut;
      public Int16    hiTempOut;
      public Int16    lowTempOut;
      public byte     humOut;
      public Int16    dewPoint;
      public Int16    heatIndex;
      public byte     intervalIndex;

      // DataRecord class constructor
      public TempHumDataRec()
      {         
         Clear();
      }

      // To set the field values to their defaults.
      public void Clear()
      {
         receiverRecID  = 0;
         recDateTime    = new DateTime(1973, 1, 1, 0, 0, 0);
         channelIndex   = 0;
         tempOut        = Int16.MaxValue;
         hiTempOut      = Int16.MaxValue;
         lowTempOut     = Int16.MaxValue;
         humOut         = 0;
         dewPoint       = Int16.MaxValue;
         heatIndex      = Int16.MaxValue;
         intervalIndex  = 0;
      }
   } // end of TempHumDataRec class 

   // --------------------------------------
   public class WindDataRec
   {      
      /// <summary>
      /// Wind subset of the ISS fields; speeds and the averaged direction clear to 0, the byte
      /// directions to 255.
      /// </summary>
      public int      receiverRecID;
      public byte     channelIndex;
      public DateTime recDateTime;
      public Int16    windSpeed;
      public Int16    scalerAvgWindDir;
      public Int16    hiWindSpeed;
      public byte     hiWindDir;
      public byte     dominantDir;
      public byte     intervalIndex;

      // DataRecord class constructor
      public WindDataRec()
      {         
         Clear();
      }

      // To set the field values to their defaults.
      public void Clear()
      {
         receiverRecID     = 0;
         recDateTime       = new DateTime(1973, 1, 1, 0, 0, 0);
         channelIndex      = 0;
         windSpeed         = 0;
         scalerAvgWindDir  = 0;
         hiWindSpeed       = 0;
         hiWindDir         = Byte.MaxValue;
         dominantDir       = Byte.MaxValue;
         intervalIndex     = 0;
      }
   } // end of WindDataRec

   // ----------------------------------------
   public class RainDataRec
   {      
      /// <summary>
      /// Rain subset of the ISS fields; the collector type clears to 255 and the increment and
      /// counts to 0.
      /// </summary>
      public int      receiverRecID;
      public byte     channelIndex;
      public DateTime recDateTime;
      public byte     rainCollectorType;
      public float    rainCollectorInc;
      public Int16    totalRainClicks;
      public Int16    hiRainRate;
      public byte     intervalIndex;

      // DataRecord class constructor
      public RainDataRec()
      {         
         Clear();
      }

      // To set the field values to their defaults.
      public void Clear()
      {
         receiverRecID     = 0;
         recDateTime       = new DateTime(1973, 1, 1, 0, 0, 0);
         channelIndex      = 0;
         rainCollectorType = Byte.MaxValue;
         rainCollectorInc  = 0;
         totalRainClicks   = 0;
         hiRainRate        = 0;
         intervalIndex     = 0;
      }
   } // end of RainDataRec   

   // ------------------------------------------
   public class LeafSoilDataRec
   {      
      public int      receiverRecID;
      public byte     channelIndex;
      public DateTime recDateTime;
      public byte     intervalIndex;
      /// <summary>
      /// The arrays are allocated once by these initializers, which run before the constructor
      /// calls Clear; Clear then refills them in place, so a caller holding one of these arrays
      /// sees the reset values.
      /// </summary>
      public byte[]   leafWetness  = new byte[2];
      public byte[]   soilMoist    = new byte[4];
      public Int16[]  leafSoilTemp = new Int16[4];

      // DataRecord class constructor
      public LeafSoilDataRec()
      {         
         Clear();
      }

      // To set the field values to their defaults.
      public void Clear()
      {
         receiverRecID    = 0;
         recDateTime      = new DateTime(1973, 1, 1, 0, 0, 0);
         channelIndex     = 0;
         intervalIndex    = 0;
         // The loop bounds are written out rather than taken from Length; growing an array leaves
         // its extra slots at the runtime's 0, and shrinking one makes Clear throw
         // IndexOutOfRangeException.
         for (int i = 0; i < 2; i++)
         {
            leafWetness[i]  = Byte.MaxValue;
         }
         // One loop resets both four-element arrays, so soilMoist and leafSoilTemp must stay the
         // same length for it to work.
         for (int i = 0; i < 4; i++)
         {
            soilMoist[i]    = Byte.MaxValue;
            leafSoilTemp[i] = Int16.MaxValue;
         }
      }
   } // end of LeafSoilDataRec class

   // ---------------------------------------
   public class RawDataRec
   {      
      public int      receiverRecID;
      public byte     channelIndex;
      public DateTime recDateTime;
      public byte     intervalIndex;
      /// <summary>
      /// Ten generic Int16 slots, each cleared to 32767; RawDataMappingRec.rawDataIndex selects one
      /// of them by zero-based position.
      /// </summary>
      public Int16[]  rawDataFields = new Int16[10];

      // DataRecord class constructor
      public RawDataRec()
      {         
         Clear();
      }

      // To set the field values to their defaults.
      public void Clear()
      {
         receiverRecID  = 0;
         recDateTime    = new DateTime(1973, 1, 1, 0, 0, 0);
         channelIndex   = 0;
         intervalIndex  = 0;
         // The bound of 10 matches the array length above and must change with it.
         for (int i = 0; i < 10; i++)
         {
            rawDataFields[i] = Int16.MaxValue;
         }
      }
   } // end of RawDataRec 

   // ---------------------------------------
   public class InsideDataRec
   {      
      /// <summary>
      /// Console-side readings; bar clears to 0 while the inside temperature, dew point and heat
      /// index clear to 32767.
      /// </summary>
      public int      receiverRecID;
      public byte     channelIndex;
      public DateTime recDateTime;
      public Int16    bar;
      public Int16    tempIn;
      public byte     humIn;
      public Int16    dewPointIn;
      public Int16    heatIndexIn;
      public Int16    consoleBatteryVol;
      public byte     globalStatus;
      public byte     intervalIndex;

      // DataRecord class constructor
      public InsideDataRec()
      {         
         Clear();
      }

      // To set the field values to their defaults.
      public void Clear()
      {
         receiverRecID     = 0;
         recDateTime       = new DateTime(1973, 1, 1, 0, 0, 0);
         channelIndex      = 0;
         bar               = 0;
         tempIn            = Int16.MaxValue;
         humIn             = 0;
         dewPointIn        = Int16.MaxValue;
         heatIndexIn       = Int16.MaxValue;
         // Battery voltage clears to -1 rather than 32767, the same convention DiagnosticDataRec
         // uses for its voltages.
         consoleBatteryVol = -1;
         globalStatus      = 0;
         intervalIndex     = 0;
      }
   } // end of InsideDataRec class
   
   // -------------------------------------------
   public class DiagnosticDataRec
   {      
      public int      receiverRecID;
      public byte     channelIndex;
      public DateTime recDateTime;
      /// <summary>
      /// A single diagnostics row per interval; counters clear to 0, voltages to -1, and RSSI to
      /// 255.
      /// </summary>
      public Int16    packetsReceived;
      public Int16    superCapVol;
      public Int16    solarPanelVol;
      public Int16    channelBatteryVol;
      public Int16    reedClosed;
      public Int16    reedOpen;
      public byte     radioRSSI;
      public Int16    radioAFC;
      public byte     radioResynchs;
      public byte     TXStatus;
      public byte     intervalIndex;

      // DataRecord class constructor
      public DiagnosticDataRec()
      {         
         Clear();
      }

      // To set the field values to their defaults.
      public void Clear()
      {
         receiverRecID     = 0;
         recDateTime       = new DateTime(1973, 1, 1, 0, 0, 0);
         channelIndex      = 0;
         packetsReceived   = 0;
         superCapVol       = -1;  // not available. -1 is a possible valid value
         solarPanelVol     = -1;  // not available. -1 is a possible valid value
         channelBatteryVol = -1;  // not available. -1 is a possible valid value
         reedClosed        = 0;
         reedOpen          = 0;
         radioRSSI         = Byte.MaxValue;
         // SByte.MinValue is -128, widened into the Int16 field, so the default sits at the bottom
         // of the sbyte range even though the field can store values down to -32768.
         radioAFC          = SByte.MinValue;
         radioResynchs     = 0;
         TXStatus          = 0;
         intervalIndex     = 0;
      }
   } // end of DiagnosticDataRec class

   // -------------------------------------------------
   public class DataTransferLookupRec
   {
      /// <summary>
      /// Pairs a receiver's global ID string with an old and a new receiverRecID, so records copied
      /// between stores can be keyed again to the new ID.
      /// </summary>
      public string receiverGlobalID;
      public int oriReceiverRecID;
      public int newReceiverRecID;

      // DataTransferLookupRec class constructor
      public DataTransferLookupRec()
      {         
         Clear();
      }

      // To set the field values to their defaults.
      public void Clear()
      {
         // String.Empty gives the same value that the other classes get by assigning "".
         receiverGlobalID = String.Empty;
         oriReceiverRecID = 0;
         newReceiverRecID = 0;
      }
   } // end of DataTransferLookupRec class

   // ------------------------------------------------
   public class RawDataMappingRec
   {      
      public int      receiverRecID;   // FK (zero based)
      public byte     channelIndex;    // FK (zero based)
      public byte     rawDataIndex;    // zero based
      public String   rawDataLabel;
      public String   rawDataUnit;
      /// <summary>
      /// Clear leaves rangeMin and rangeMax both at 0 while the voltage range spans 0 to 3.0, so a
      /// cleared mapping has a zero-width value range.
      /// </summary>
      public float    rangeMin;
      public float    rangeMax;
      public float    volRangeMin;
      public float    volRangeMax;

      // DataRecord class constructor
      public RawDataMappingRec()
      {         
         Clear();
      }

      // To set the field values to their defaults.
      public void Clear()
      {
         receiverRecID  = 0;
         channelIndex   = 0;
         rawDataIndex   = 0;
         rawDataLabel   = "";
         rawDataUnit    = "";
         rangeMin       = 0.0f;
         rangeMax       = 0.0f;
         volRangeMin    = 0.0f;
         // This is the only non-zero float default in the file.
         volRangeMax    = 3.0f;
      }      
   } // end of RawDataMappingRec class
   // ------------------------------------------------
} // end of namespace
