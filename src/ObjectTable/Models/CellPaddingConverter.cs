/*
 * Converts a four-integer CellPadding to and from list-separated text and to a constructor-based
 * InstanceDescriptor for designer serialization. It also lets a property grid rebuild the value
 * from its four edited fields. The text form is always Left, Top, Right, Bottom, and ConvertTo's
 * string output uses the same separator that ConvertFrom splits on, so the two round-trip.
 */
using System.Windows.Forms;
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace ObjectTable.Models
{
   internal class CellPaddingConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string)) {
				return true;
			}
			return base.CanConvertFrom (context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor)) {
				return true;
			}
			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// Blank text gives null rather than throwing; so does text with fewer than four
			// tokens, while tokens past the fourth are ignored.
			if (value is string) {
				string s = ((string)value).Trim ();
				if (s.Length == 0) {
					return null;
				}
				if (culture == null) {
					culture = CultureInfo.CurrentCulture;
				}
				// The separator comes from the culture, so en-US text "1, 2, 3, 4" splits on ','
				// into "1", " 2", " 3", " 4"; int.Parse accepts the leading spaces and this yields
				// CellPadding(1, 2, 3, 4). A non-numeric token throws FormatException.
				char[] sep = culture.TextInfo.ListSeparator.ToCharArray();
				string[] tokens = s.Split (sep);
				if (tokens.Length < 4) {
					return null;
				} else {
					return new CellPadding(int.Parse(tokens[0]), int.Parse(tokens[1]), int.Parse(tokens[2]), int.Parse(tokens[3]));
				}
			}
			return base.ConvertFrom (context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == null) {
				throw new ArgumentNullException ("destinationType");
			}
			if ((destinationType == typeof(string)) && (value is CellPadding)) {
				CellPadding padding = (CellPadding)value;

				if (culture == null) {
					culture = CultureInfo.CurrentCulture;
				}
				// The trailing space after the separator is only cosmetic, because parsing
				// tolerates whitespace around each number.
				string sep = culture.TextInfo.ListSeparator + " ";
				TypeConverter converter = TypeDescriptor.GetConverter (typeof(int));
				string[] values = new string[4];
				values [0] = converter.ConvertToString (context, culture, padding.Left);
				values [1] = converter.ConvertToString (context, culture, padding.Top);
				values [2] = converter.ConvertToString(context, culture, padding.Right);
				values [3] = converter.ConvertToString(context, culture, padding.Bottom);
				return string.Join (sep, values);
			}
			if ((destinationType == typeof(InstanceDescriptor)) && (value is CellPadding)) {
				CellPadding padding2 = (CellPadding)value;
				Type[] paramsTypes = new Type[4];
				paramsTypes [0] = paramsTypes [1] = paramsTypes [2] = paramsTypes [3] = typeof(int);
				// If no public four-int constructor exists, control falls through to the base
				// converter instead of returning a descriptor.
				ConstructorInfo c = typeof(CellPadding).GetConstructor(paramsTypes);
				if (c != null) {
					return new InstanceDescriptor (c, new object[] {
						padding2.Left,
						padding2.Top,
						padding2.Right,
						padding2.Bottom
					});
				}
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}

		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
		{
			// Each key must be present and hold a boxed int, or the unboxing cast throws.
			return new CellPadding ((int)propertyValues ["Left"], (int)propertyValues ["Top"], (int)propertyValues ["Right"], (int)propertyValues ["Bottom"]);
		}

		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties (typeof(CellPadding), attributes);

			// Sorting fixes the grid's field order to match the text order rather than
			// alphabetical order.
			return properties.Sort (new string[] {
				"Left",
				"Top",
				"Right",
				"Bottom"
			});
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
