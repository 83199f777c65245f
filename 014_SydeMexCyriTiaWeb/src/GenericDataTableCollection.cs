/*
 * Adds lookup by table name, returning null rather than throwing when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
namespace SydeMex.CyriTia.Web
{
	public class GenericDataTableCollection : List<GenericDataTable>
	{
		public GenericDataTable this[string value] {
			get { return this.FirstOrDefault(item => item.TableName == value);}
		}
	}
}
