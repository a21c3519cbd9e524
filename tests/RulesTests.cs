/*
 * Checks the rules the formatter relies on. FormattingParameters compare and hash by all five
 * properties, FormatterDataSetMessageGeneratorCallbacks draw data and events from one index, and
 * MyStruct encodes, compares and clones its two coordinates.
 */
using System;
using System.Collections.Generic;
using Opc.Ua;
using OpcLabs.EasyOpc.UA.Sdk.PubSub.Json;
using Xunit;

namespace UAPubSubFormatter.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: parameter equality, the callbacks' pull order and MyStruct.
    /// </summary>
    public class RulesTests
    {
        [Fact]
        public void FormattingParameters_AreEqualAndHashAlikeOnlyWhenEveryPropertyIs()
        {
            Func<FormattingParameters> create = () => new FormattingParameters
            {
                DataSetFieldContentMask = DataSetFieldContentMask.RawData,
                JsonDataSetMessageContentMask = JsonDataSetMessageContentMask.Status,
                JsonMessagePrettificationLevel = 2,
                JsonMessageSpecificationLevel = JsonMessageSpecificationLevel.Version105,
                JsonNetworkMessageContentMask = JsonNetworkMessageContentMask.PublisherId
            };
            var parameters = create();

            // The operators compare values, not references: two separately created instances are
            // equal, and null is handled on either side.
            Assert.True(parameters == create());
            Assert.Equal(parameters.GetHashCode(), create().GetHashCode());
            Assert.True(parameters != null);
            Assert.True((FormattingParameters)null == null);
            var changes = new Action<FormattingParameters>[]
            {
                p => p.DataSetFieldContentMask = DataSetFieldContentMask.None,
                p => p.JsonDataSetMessageContentMask = JsonDataSetMessageContentMask.None,
                p => p.JsonMessagePrettificationLevel = 3,
                p => p.JsonMessageSpecificationLevel = JsonMessageSpecificationLevel.Version104,
                p => p.JsonNetworkMessageContentMask = JsonNetworkMessageContentMask.None
            };
            // Each change alters a single property, so every property must take part in both
            // Equals and GetHashCode.
            foreach (var change in changes)
            {
                var changed = create();
                change(changed);
                Assert.False(parameters.Equals(changed));
                Assert.NotEqual(parameters.GetHashCode(), changed.GetHashCode());
            }
        }

        [Fact]
        public void DataSetCallbacks_PullDataAndPullEventShareOneIndex_AndPullEventReachesTheProviderOnce()
        {
            var indexes = new List<int>();
            // The last argument supplies the data for each pull from the running index, and this
            // test records each index it receives.
            var callbacks = new FormatterDataSetMessageGeneratorCallbacks(null, null, DataSetFieldContentMask.None, 1, "Writer", 1,
                null, null, index =>
                {
                    indexes.Add(index);
                    return (DateTime.UtcNow, (ushort)0, StatusCodes.Good, new DataValue[0], false);
                });

            Assert.NotNull(callbacks.PullData());
            Assert.NotNull(callbacks.PullData());
            Assert.NotNull(callbacks.PullEvent());
            // After the first event, PullEvent returns null without calling the provider, so the
            // index is still 3 for the next PullData.
            Assert.Null(callbacks.PullEvent());
            Assert.NotNull(callbacks.PullData());
            // Trace: PullData gets 0, PullData gets 1, PullEvent gets 2, the second PullEvent gets
            // nothing, and PullData gets 3.
            Assert.Equal(new[] {0, 1, 2, 3}, indexes);
        }

        [Fact]
        public void MyStruct_EncodesXThenY()
        {
            var encoder = new JsonEncoder();
            new MyStruct {X = 1, Y = 2}.Encode(encoder);

            // X is written before Y, and both are written as floating-point numbers, so 1 appears
            // as 1.0.
            Assert.Equal(@"{""X"":1.0,""Y"":2.0}", encoder.Result.ToString(Newtonsoft.Json.Formatting.None));
        }

        [Fact]
        public void MyStruct_IsEqualOnlyToAMyStructWithEqualCoordinates()
        {
            var myStruct = new MyStruct {X = 1, Y = 2};

            Assert.True(myStruct.IsEqual(new MyStruct {X = 1, Y = 2}));
            Assert.False(myStruct.IsEqual(new MyStruct {X = 1, Y = 3}));
            // IsEqual returns false for null rather than throwing.
            Assert.False(myStruct.IsEqual(null));
            var notANumber = new MyStruct {X = float.NaN, Y = 2};
            // Coordinates are compared as floats, and NaN never equals itself, so a struct holding
            // NaN is not equal even to itself.
            Assert.False(notANumber.IsEqual(notANumber));
        }

        [Fact]
        public void MyStruct_CloneIsAnEqualIndependentCopy()
        {
            var myStruct = new MyStruct {X = 1, Y = 2};
            var clone = (MyStruct)myStruct.Clone();
            // Changing the clone's X leaves the original's X at 1, so Clone copies the coordinates
            // instead of sharing them.
            clone.X = 5;

            Assert.Equal(1, myStruct.X);
            Assert.True(clone.IsEqual(new MyStruct {X = 5, Y = 2}));
        }
    }
}
