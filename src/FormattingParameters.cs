/*
 * Holds five JSON PubSub formatting settings and gives them value equality, so two instances with
 * the same settings compare equal and hash alike. The public Equals override checks for null, the
 * same reference and the exact runtime type before comparing properties. The == and != operators
 * go through the same path. GetHashCode reads all five mutable properties, so an instance stored
 * as a dictionary key or set member must not have its properties changed while stored.
 */
using Opc.Ua;
using OpcLabs.EasyOpc.UA.Sdk.PubSub.Json;

namespace UAPubSubFormatter
{
    internal class FormattingParameters
    {
        #region Object identity

        /// <summary>
        /// Needs a non-null argument, so it is reached only after the public override has ruled out
        /// null and a different type.
        /// </summary>
        protected bool Equals(FormattingParameters other)
        {
            return DataSetFieldContentMask == other.DataSetFieldContentMask &&
                   JsonDataSetMessageContentMask == other.JsonDataSetMessageContentMask &&
                   JsonMessagePrettificationLevel == other.JsonMessagePrettificationLevel &&
                   JsonMessageSpecificationLevel == other.JsonMessageSpecificationLevel &&
                   JsonNetworkMessageContentMask == other.JsonNetworkMessageContentMask;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The runtime types must match exactly, so a derived-type instance never equals a base
            // instance even when all five properties match.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((FormattingParameters)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each step multiplies the running hash by 397 and XORs in the next property, so
                // the order of properties matters; unchecked lets the product wrap on overflow
                // instead of throwing.
                var hashCode = (int)DataSetFieldContentMask;
                hashCode = (hashCode * 397) ^ (int)JsonDataSetMessageContentMask;
                hashCode = (hashCode * 397) ^ JsonMessagePrettificationLevel;
                hashCode = (hashCode * 397) ^ (int)JsonMessageSpecificationLevel;
                hashCode = (hashCode * 397) ^ (int)JsonNetworkMessageContentMask;
                return hashCode;
            }
        }

        public static bool operator ==(FormattingParameters left, FormattingParameters right)
        {
            // object.Equals returns true when both operands are null and false when only one is;
            // otherwise it calls the Equals override above.
            return Equals(left, right);
        }

        public static bool operator !=(FormattingParameters left, FormattingParameters right)
        {
            return !Equals(left, right);
        }
        #endregion

        public DataSetFieldContentMask DataSetFieldContentMask { get; set; }
        public JsonDataSetMessageContentMask JsonDataSetMessageContentMask { get; set; }
        public int JsonMessagePrettificationLevel { get; set; }
        public JsonMessageSpecificationLevel JsonMessageSpecificationLevel { get; set; }
        public JsonNetworkMessageContentMask JsonNetworkMessageContentMask { get; set; }
    }
}
