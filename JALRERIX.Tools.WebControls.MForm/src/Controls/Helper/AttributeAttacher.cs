using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Globalization;
using System.Web.UI;
using JALRERIX.Tools.WebControls.MForm.Design;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Helper {
    public static class AttributeAttacher {
        /// <summary>
        /// Caches the marked properties per control type so reflection runs once per type; reads
        /// and writes take its lock, since requests render at the same time.
        /// </summary>
        private static Dictionary<Type, IEnumerable<AttributeStruct>> attributeForTypeDictionary = new Dictionary<Type, IEnumerable<AttributeStruct>>();

        private struct AttributeStruct {
            public AttributePropertyAttribute Attribute {
                get; set;
            }

            public PropertyInfo Info {
                get;
                set;
            }
        }

        /// <summary>
        /// Builds the settings sent to the browser script, keyed by each attribute's Name; null
        /// values are left out, and two properties with the same Name throw on Add.
        /// </summary>
        public static Dictionary<string, object> GetJsonProperties(this Control control){
            Dictionary<string, object> dictionary = new Dictionary<string,object>();

            foreach (AttributeStruct attributeStruct in GetAttributesForType(control.GetType())) {
                object val = control.GetValue(attributeStruct.Info);
                if (val != null) {
                    dictionary.Add(attributeStruct.Attribute.Name, val);
                }
            }


            return dictionary;
        }

        private static IEnumerable<AttributeStruct> GetAttributesForType(Type type) {
            lock (attributeForTypeDictionary) {
                if (!attributeForTypeDictionary.ContainsKey(type)) {
                    // ToArray runs the lazy scan now, so the cached value is a fixed list rather
                    // than a query rerun on each read.
                    attributeForTypeDictionary[type] = CreateAttributesForType(type).ToArray();
                }
                return attributeForTypeDictionary[type];
            }
        }

        private static IEnumerable<AttributeStruct> CreateAttributesForType(Type type) {
            foreach (PropertyInfo propertyInfo in type.GetProperties()) {
                AttributePropertyAttribute attribute = Attribute.GetCustomAttribute(propertyInfo, typeof(AttributePropertyAttribute)) as AttributePropertyAttribute;
                if (attribute != null) {
                    yield return new AttributeStruct { Attribute = attribute, Info = propertyInfo };
                }

            }
        }

        private static object GetValue(this Control control, PropertyInfo info) {
            object val = info.GetValue(control, null);
            if (val == null) {
                return null;
            }

            // Uses the type descriptor rather than reflection so attributes added through
            // TypeDescriptor are seen as well.
            PropertyDescriptor propertyDescriptorInfo = TypeDescriptor.GetProperties(control).Find(info.Name, false);


            // Properties marked as URLs are turned into client addresses, so a site-relative link
            // becomes a path the browser can use; a property or type with a type converter of its
            // own is written with it in the invariant culture.
            if (propertyDescriptorInfo.Attributes[typeof(UrlPropertyAttribute)] != null) {
                return control.ResolveClientUrl((string)val);
            }
            else if (!propertyDescriptorInfo.Attributes[typeof(TypeConverterAttribute)].Equals(TypeConverterAttribute.Default)) {
                return propertyDescriptorInfo.Converter.ConvertToString(null, CultureInfo.InvariantCulture, val);
                
            }
            else return val;


        }
    }
}
