/*
 * Holds a pair of floats that an Opc.Ua encoder and decoder serialize as named fields, X then Y.
 * Clone copies both fields into a new instance, and IsEqual compares them.
 */
using System;

using JetBrains.Annotations;

using Opc.Ua;

namespace UAPubSubFormatter
{
    class MyStruct : IEncodeable, ICloneable
    {
        public float X { get; set; }
        public float Y { get; set; }

        public object Clone()
        {
            return new MyStruct {X = X, Y = Y};
        }

        public ExpandedNodeId TypeId { get; }

        public ExpandedNodeId BinaryEncodingId { get; }

        public ExpandedNodeId XmlEncodingId  { get; }
        
        public void Encode([NotNull] IEncoder encoder)
        {
            encoder.WriteFloat("X", X);
            encoder.WriteFloat("Y", Y);
        }

        /// <summary>
        /// Reads in the same order that Encode writes, X then Y, so a value written by Encode
        /// decodes back into the same fields.
        /// </summary>
        public void Decode(IDecoder decoder)
        {
            X = decoder.ReadFloat("X");
            Y = decoder.ReadFloat("Y");
        }

        public bool IsEqual(IEncodeable encodeable)
        {
            if (!(encodeable is MyStruct myStruct))
            {
                return false;
            }

            // A null or non-MyStruct argument has already returned false above, so only two
            // MyStruct values reach this exact float comparison.
            return X == myStruct.X && Y == myStruct.Y;
        }
    }
}
