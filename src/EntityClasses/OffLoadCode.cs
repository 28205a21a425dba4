/*
 * Holds an off-load code and a start/end length, and decides through include and exclude lists
 * whether the code applies to a DSTV shape or a profile name. The setters split comma-separated
 * text, trim each entry and skip blank or repeated entries. Each setter call replaces its own
 * list. For shapes, include entries take priority: including a name removes it from the exclude
 * list, and excluding skips names that are already included.
 */
using System;
using AC.DSTV;
using System.Collections.Generic;
using System.Linq;

namespace FeniceUtility.EntityClasses
{
	public class OffLoadCode
	{
		public string Code      { get; set; } // Off - Load code. Eg.BUT, SMART, STAN etc.

		public double StartValue { get; set; } // Start lenght. Eg. 0, 200
		public double EndVale   { get; set; } // End Length.
		
		/// <summary>
		/// Shape lists hold DSTV shape enum names and are compared exactly against
		/// Shape.ToString().
		/// </summary>
		private List<string> IncludeShapes = new List<string>();
		private List<string> ExcludeShapes = new List<string>();

		private List<string> IncludeProfiles = new List<string>();
		private List<string> ExcludeProfiles = new List<string>();

		public OffLoadCode()
		{
		}

		public void SetIncludeShapes(string shapes)
		{
			IncludeShapes = new List<string>();
			if (string.IsNullOrEmpty(shapes))
			{
				return;
			}
			
			var shapeArray = shapes.Split(',');
			foreach(var shape in shapeArray)
			{
				var trimmedShape = shape.Trim();
				if (!string.IsNullOrEmpty(trimmedShape))
				{
					if(!IncludeShapes.Contains(trimmedShape))
					  IncludeShapes.Add(trimmedShape);

					if (ExcludeShapes.Contains(trimmedShape))
					{
						ExcludeShapes.Remove(trimmedShape);
					}
				}
			}
		}

		public void SetExcludeShapes(string shapes)
		{
			ExcludeShapes = new List<string>();

			if (string.IsNullOrEmpty(shapes))
			{
				return;
			}
			
			var shapeArray = shapes.Split(',');
			foreach(var shape in shapeArray)
			{
				var thisShape = shape.Trim();
				if (!string.IsNullOrEmpty(thisShape) && !IncludeShapes.Contains(thisShape) && !ExcludeShapes.Contains(thisShape))
				{
					ExcludeShapes.Add(thisShape);
				}
			}
		}

		public bool ApplyToShape(DstvUtility.Shape shape)
		{
			var thisShape = shape.ToString();

			if (IncludeShapes.Count() == 0 && ExcludeShapes.Count()  == 0)
			{
				return true;
			}

			if (IncludeShapes.Count() > 0)
			{
				if (IncludeShapes.Contains(thisShape))
				{
					return true;
				}
			}
			else if (ExcludeShapes.Count() > 0)
			{
				if (!ExcludeShapes.Contains(thisShape))
				{
					return true;
				}
			}

			return false;
		}

		public void SetIncludeProfiles(string profiles)
		{
			IncludeProfiles = new List<string>();
			if (string.IsNullOrEmpty(profiles))
			{
				return;
			}
			
			var profileArray = profiles.Split(',');
			foreach(var profile in profileArray)
			{
				var trimmedProfile = profile.Trim();
				if (!string.IsNullOrEmpty(trimmedProfile))
				{
					if(!IncludeProfiles.Contains(profile))
						IncludeProfiles.Add(trimmedProfile);
					if (ExcludeProfiles.Contains(trimmedProfile))
					{
						ExcludeProfiles.Remove(trimmedProfile);
					}
				}
			}
		}

		public void SetExcludeProfiles(string profiles)
		{
			ExcludeProfiles = new List<string>();

			if (string.IsNullOrEmpty(profiles))
			{
				return;
			}
			
			var profileArray = profiles.Split(',');
			foreach(var profile in profileArray)
			{
				var thisProfile = profile.Trim();
				if (!string.IsNullOrEmpty(thisProfile) && !IncludeProfiles.Contains(profile) && !ExcludeProfiles.Contains(thisProfile))
				{
					ExcludeProfiles.Add(thisProfile);
				}
			}
		}

		/// <summary>
		/// Follows the same rules as ApplyToShape, but an entry matches when it occurs anywhere in
		/// the profile name (case-sensitive). For example, include "HEA" accepts "HEA200". A null
		/// profile throws once either list has entries.
		/// </summary>
		public bool ApplyToProfile(string profile)
		{
			if (IncludeProfiles.Count() == 0 && ExcludeProfiles.Count()  == 0)
			{
				return true;
			}

			if (IncludeProfiles.Count() > 0)
			{
				if (IncludeProfiles.Any(ip=>profile.IndexOf(ip)>-1))
				{
					return true;
				}
			}
			else if (ExcludeProfiles.Count() > 0)
			{
				if (!ExcludeProfiles.Any(ip=>profile.IndexOf(ip)>-1))
				{
					return true;
				}
			}

			return false;
		}
	}
}
