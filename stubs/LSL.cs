// Stand-in for the lab streaming layer (LSL) binding: no LSL library is here, so an outlet writes
// each pushed sample as one line to standard output, such as "LSL TriggerBoxTest Markers: 53".
using System;

namespace LSL {
    public class liblsl {
        public enum channel_format_t {
            cf_int16,
        }

        public class StreamInfo {
            public string Name, Type;

            public StreamInfo(string name, string type, int channel_count, double nominal_srate, channel_format_t channel_format, string source_id) {
                Name = name;
                Type = type;
            }
        }

        public class StreamOutlet {
            private StreamInfo m_Info;

            public StreamOutlet(StreamInfo info) {
                m_Info = info;
            }

            public void push_sample(int[] data) {
                Console.WriteLine("LSL {0} {1}: {2}", m_Info.Name, m_Info.Type, string.Join(" ", data));
            }
        }
    }
}
