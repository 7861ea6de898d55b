/*
 * Two unit tests of MForm helpers. GetJsonProperties should give a Unit property marked with
 * AttributeProperty under its "width" key as the text "1.5em", the same text Unit.Parse read. An
 * InvalidOffspringTypeException should keep its ValidType and Message after a BinaryFormatter
 * round trip.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web.UI;
using System.Web.UI.WebControls;
using JALRERIX.Tools.WebControls.MForm;
using JALRERIX.Tools.WebControls.MForm.Controls;
using JALRERIX.Tools.WebControls.MForm.Controls.Helper;
using Xunit;

namespace MForm.Tests
{
    public class HelperTests
    {
        /// <summary>
        /// Smallest control that GetJsonProperties can read; its only marked property is Width,
        /// exposed under the key "width".
        /// </summary>
        private class SizedControl : Control
        {
            [AttributeProperty(Name = "width")]
            public Unit Width { get; set; }
        }

        [Fact]
        public void JsonPropertyWithATypeConverterIsWrittenWithIt()
        {
            var properties = new SizedControl { Width = Unit.Parse("1.5em") }.GetJsonProperties();

            Assert.Equal("1.5em", properties["width"]);
        }

        [Fact]
        public void InvalidOffspringTypeExceptionSurvivesSerialization()
        {
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();

            formatter.Serialize(stream, new InvalidOffspringTypeException(OffspringType.Attribute));
            // Rewinds the stream so Deserialize reads from the start of what Serialize wrote.
            stream.Position = 0;
            var copy = (InvalidOffspringTypeException)formatter.Deserialize(stream);

            Assert.Equal(OffspringType.Attribute, copy.ValidType);
            // The expected message comes from a fresh exception with the same argument, so the
            // test holds whatever text the constructor builds.
            Assert.Equal(new InvalidOffspringTypeException(OffspringType.Attribute).Message, copy.Message);
        }
    }
}
