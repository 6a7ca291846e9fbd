/*
 * Collects every Material element in the given document through a class filter and returns them as
 * a typed list.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace FamilyProcessor.Services
{
	public class MaterialServices
	{
		public MaterialServices()
		{
		}

		public List<Material> GetFamilyMaterials( Document document )
		{
			var collector = new FilteredElementCollector( document );
			collector.WherePasses( new ElementClassFilter( typeof( Material ) ) );

			return collector.ToElements().Cast<Material>().ToList();
		}
	}
}
