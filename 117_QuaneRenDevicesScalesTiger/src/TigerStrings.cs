/*
 * Fetches localized driver messages from embedded resources. Message values serve as the resource
 * keys: GetString turns the number into an invariant-culture decimal string, so Message.NotConnect
 * looks up "2". The ResourceManager then picks the string for the current UI culture.
 */
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace QuaneRen.Devices.Scales.Tiger
{
    /// <summary>
    /// Values run consecutively from 1, so inserting or reordering members shifts the resource key
    /// of every later member.
    /// </summary>
    enum Message
    {
        PortTypeCorrupt = 1,        
        NotConnect,                 
        PortDataCorrupt,            
        PacketNotRecived,           
        DeviceNotOpened,            
        PacketNotCorrect,           
        FileNotCreated,             
        NotFreeRecord,              
        FileCorrupt,                
        RecordNotFound,             
        KeyCorrupt,                 
        RecordDublicate,            
        InParameterCorrupt,         
        GeneralError,               
        UnexpectedCommand,          
        Unrealizable,               
        UnnownStatus,               
        DirNotSupported,            
        UnownVersion,               
        ScaleVersion,               
        ArtIdToMuch,                
        PriceToMuch,                
        TareIdToMuch,               
        ShelfLifeToMuch,            
        ETxtIdToMuch,               
        TareWeigthToMuch,           
        FixedKeyIdToMuch,           
        OperatorIdToMuch,
        CorruptResponse,
        Precision,
        ExtTextLineCount,
        MettlerToledoTigerFriendlyName,
        ToledoTiger15FriendlyName,
        Language,
        MaxETxtId,
        Yes,
        No,
        ChangeLabelNumberForShelfLife,
        DecimalPoint,
        LabelPath,
        BarcMackWrite,
    }

    class TigerStrings
    {
        static readonly ResourceManager LocRm;

        static TigerStrings()
        {
            // The base name must match the embedded resource name, or no lookup can find its
            // strings.
            LocRm = new ResourceManager("QuaneRen.Devices.Scales.Tiger.TigerStrings", Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// A key with no entry yields null rather than an exception.
        /// </summary>
        public static string GetString(int msg)
        {
            return LocRm.GetString(msg.ToString(CultureInfo.InvariantCulture));
        }
    }
}
