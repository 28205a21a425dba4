/*
 * Finds the member of enum T whose Description attribute text equals the given string exactly.
 * Members without that attribute are matched by their name instead, and a member that has a
 * description is never matched by its name. A non-enum T throws InvalidOperationException, and no
 * match throws ArgumentException.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace FeniceUtility.Helper
{
	public static class EnumEx
	{
		public static T GetValueFromDescription<T>(string description)
		{
			var type = typeof(T);
			if (!type.IsEnum)
			{
				throw new InvalidOperationException();
			}
			foreach (var field in type.GetFields())
			{
				if (Attribute.GetCustomAttribute(field,typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
				{
					if (attribute.Description == description)
					{
						return (T) field.GetValue(null);
					}
				}
				else
				{
					if (field.Name == description)
						return (T) field.GetValue(null);
				}
			}
			throw new ArgumentException("Not found.", "description");
		}
	}
}
