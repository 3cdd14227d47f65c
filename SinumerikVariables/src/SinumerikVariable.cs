/*
 * Gives names to Sinumerik NCK variable paths as public string constants, grouped in nested
 * classes by the area they address: system configuration, mode group, channel, magazine and tool.
 * Each path keeps its index slots as literal placeholder text, such as u<Area index>, c<Column
 * index> and <Row index>. Nothing here fills in those slots, so any code reading these constants
 * has to substitute them before it uses a path. The class holds no state and needs no call order,
 * since every value is a compile-time constant.
 */
namespace SinumerikVariables
{
    public class SinumerikVariable
    {
        public SinumerikVariable()
        {
        }



        
        /// <summary>
        /// Inside SinumerikVariable, the bare name System resolves to this nested class rather than
        /// the System namespace, so code placed here would need global::System to reach framework
        /// types.
        /// </summary>
        public class System
        {
            public const string maxNoOfChannels = "/Nck/Configuration/maxNoOfChannels[<Row index>]";
            public const string numChannels = "/Nck/Configuration/numChannels";
            public const string nckType = "/Nck/Configuration/nckType";
            public const string nckVersion = "/Nck/Configuration/nckVersion";
            /// <summary>
            /// Unlike the other paths, this index is fixed at 1 rather than left as a placeholder.
            /// </summary>
            public const string hwProductSerialNr = "/Nck/State/hwProductSerialNr[1]";
            public const string maxnumGlobMachAxes = "/Nck/Configuration/maxnumGlobMachAxes";
           
        }
        public class Group
        {
            public const string opMode = "/Bag/State/opMode[u<Area index>]";
        }

        public class Channel
        {
            public const string progStatus = "/Channel/State/progStatus[u<Area index>]";
            public const string selectedWorkPProg = "/Channel/ProgramInfo/selectedWorkPProg[u<Area index>, <Row index>]";
            public const string toNo = "/Channel/Configuration/toNo[u<Area index>]";
        }


        public class Magazine
        {
            public const string maskToolManagement = "/Channel/Configuration/maskToolManagement[u<Area index>, <Row index>]";
            public const string numActMags = "/Tool/MagazineCatalogue/numActMags[u<Area index>]";
            public const string magVNo = "/Tool/MagazineCatalogue/magVNo[u<Area index>, <Row index>]";
            public const string magVIdent = "/Tool/MagazineCatalogue/magVIdent[u<Area index>, <Row index>]";
            public const string magNrPlaces = "/Tool/MagazineDescription/magNrPlaces[u<Area index>, <Row index>]";

        }

        public class Tool
        {
            public const string numTools = "/Tool/Catalogue/numTools[u<Area index>]";
            public const string toolNo = "/Tool/Catalogue/toolNo[u<Area index>, <Row index>]";
            public const string toolIdent = "/Tool/Catalogue/toolIdent[u<Area index>, <Row index>]";
            public const string toolInMag = "/Tool/Catalogue/toolInMag[u<Area index>, <Row index>]";
            public const string toolInPlace = "/Tool/Catalogue/toolInPlace[u<Area index>, <Row index>]";
            public const string numCuttEdges = "/Tool/Catalogue/numCuttEdges[u<Area index>, <Row index>]";
            public const string nrDuplo = "/Tool/Catalogue/nrDuplo[u<Area index>, <Row index>]";
            /// <summary>
            /// The only path that takes a column index as well as area and row indexes.
            /// </summary>
            public const string edgeData = "/Tool/Compensation/edgeData[u<Area index>,c<Column index>, <Row index>]";
        }

        public class Alarm
        {
        }
    }
}
