/*
 * Builds a fixed table of eight registers in command-code order from 0x01 to 0x08. Each entry gets
 * a name, a starting value of zero, a byte count and the "WR" property text.
 */
using System.Collections.Generic;

namespace EVNOTRO
{
    namespace ValueClass
    {
        /// <summary>
        /// Each new RegList builds its own list and entries, because the field initializer runs
        /// once per instance, so editing one instance's registers leaves other instances unchanged.
        /// </summary>
        public class RegList
        {
            /// <summary>
            /// Byte counts differ by entry: Time_base, vref and vmds take four, frequency takes
            /// two, and the rest take one. The field is public and mutable, so any holder can
            /// replace the list or change entries.
            /// </summary>
            public List<RegisterList> regList = new List<RegisterList>()
                                               { new RegisterList(){CommandCode=0x01, CommandName="operation", RegisterValue=0x00,ByteCount=0x01,strWRProperties="WR"},
                                                new RegisterList(){CommandCode=0x02, CommandName="frequency_ref", RegisterValue=0x00,ByteCount=0x01,strWRProperties="WR"},
                                                new RegisterList(){CommandCode=0x03, CommandName="Change_rate", RegisterValue=0x00,ByteCount=0x01,strWRProperties="WR"},
                                                new RegisterList(){CommandCode=0x04, CommandName="Time_base", RegisterValue=0x00,ByteCount=0x04,strWRProperties="WR"},
                                                new RegisterList(){CommandCode=0x05, CommandName="vref", RegisterValue=0x00,ByteCount=0x04,strWRProperties="WR"},
                                                new RegisterList(){CommandCode=0x06, CommandName="vmds", RegisterValue=0x00,ByteCount=0x04,strWRProperties="WR"},
                                                new RegisterList(){CommandCode=0x07, CommandName="status", RegisterValue=0x00,ByteCount=0x01,strWRProperties="WR"},
                                                new RegisterList() { CommandCode = 0x08, CommandName = "frequency", RegisterValue = 0x00, ByteCount = 0x02, strWRProperties = "WR" }};
        }
    }
}
