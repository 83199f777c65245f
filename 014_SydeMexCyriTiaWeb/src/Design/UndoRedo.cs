/*
 * Snapshots an OLAP cube's measures, dimensions and hierarchies into a detached copy and can later
 * rebuild the cube from that copy. The constructor clones the cube into a TCubeState. SetStateTo
 * empties the live cube and clones the saved items back in, so the snapshot never shares objects
 * with the cube. The copying loops walk top-level hierarchies and their direct children, attaching
 * each copy to its newly cloned dimension.
 */
using System.Collections.Generic;
using SydeMex.CyriTia.Web.Design;
using SydeMex.CyriTia.Common;
using SydeMex.CyriTia;

namespace SydeMex.CyriTia.Web.Design
{
	#region TCubeState
	/// <summary>
	/// Plain holder for cloned measures and dimensions; the lists are created once and exposed
	/// without setters.
	/// </summary>
	internal class TCubeState
	{
		#region Public Members
		public TCubeState()
		{ }
		private List<TCubeMeasure> ListMeas = new List<TCubeMeasure>();
		private List<TCubeDimension> ListDim = new List<TCubeDimension>();
		public List<TCubeMeasure> Measures
		{
			get { return ListMeas; }
		}
		public List<TCubeDimension> Dimentions
		{
			get { return ListDim; }
		}
		#endregion

	}
	#endregion

	#region TCubeEditorState
	internal class TCubeEditorState
	{
		#region Private Members

		private TCubeState _CubeState;
		#endregion
		#region Public Members
		public TCubeEditorState(ref TOLAPCube ACube)
		{
			_CubeState = CloneCubeToState(ACube);
		}
		/// <summary>
		/// Clearing first drops anything added since the snapshot; fresh clones on every call keep
		/// the saved state intact for repeated restores.
		/// </summary>
		public void SetStateTo(ref TOLAPCube ACube)
		{
			ACube.Measures.Clear();
			ACube.Dimensions.Clear();
			foreach (TCubeMeasure m in _CubeState.Measures)
			{
				ACube.Measures.Add(CloneMeasure(m));
			};
			TCubeDimension d;
			TCubeHierarchy h, ch;
			foreach (TCubeDimension dim in _CubeState.Dimentions)
			{
				d = CloneDimention(dim);
				ACube.Dimensions.Add(d);
				foreach (TCubeHierarchy hier in dim.Hierarchies)
				{
					// Copies are bound to the new dimension d rather than the saved one, for
					// children as well.
					h = CloneCubeHierarchy(hier, d);
					d.Hierarchies.Add(h);
					// children
					foreach (TCubeHierarchy chier in hier.ChildrenList)
					{
						ch = CloneCubeHierarchy(chier, d);
						h.ChildrenList.Add(ch);
					}
				}

			}
		}
		#endregion
		#region Private Methods
		private TCubeState CloneCubeToState(TOLAPCube ACube)
		{
			TCubeState result = new TCubeState();
			foreach (TCubeMeasure m in ACube.Measures)
			{
				result.Measures.Add(CloneMeasure(m));
			};
			TCubeDimension d;
			TCubeHierarchy h, ch;
			foreach (TCubeDimension dim in ACube.Dimensions)
			{
				d = CloneDimention(dim);
				result.Dimentions.Add(d);
				foreach (TCubeHierarchy hier in dim.Hierarchies)
				{
					h = CloneCubeHierarchy(hier, d);
					d.Hierarchies.Add(h);
					// children
					foreach (TCubeHierarchy chier in hier.ChildrenList)
					{
						ch = CloneCubeHierarchy(chier, d);
						h.ChildrenList.Add(ch);
					}
				}

			}
			return result;
		}

		private TCubeMeasure CloneMeasure(TCubeMeasure ACM)
		{
			TCubeMeasure result = new TCubeMeasure();
			result.CalculatedByRows = ACM.CalculatedByRows;
			result.SourceField = ACM.SourceField;
			result.FDisplayName = ACM.FDisplayName;
			// The unique name is rebuilt from the display name under "[Measures]" rather than
			// copied.
			result.UniqueName = RadarUtils.MakeUniqueName(result.FDisplayName, "[Measures]");
			result.FDataTable = ACM.FDataTable;
			return result;
		}

		private TCubeDimension CloneDimention(TCubeDimension ADim)
		{
			TCubeDimension result = new TCubeDimension();
			result.FDisplayName = ADim.DisplayName;
			// The unique name is rebuilt from the display name, not copied from ADim.
			result.UniqueName = RadarUtils.MakeUniqueName(ADim.DisplayName);
			return result;
		}

		private TCubeHierarchy CloneCubeHierarchy(TCubeHierarchy ACH, TCubeDimension ACD)
		{
			// Clone, then Init, to attach the copy to the given dimension.
			TCubeHierarchy result = ACH.Clone();
			result.Init(ACD);
			return result;
		}
		#endregion

	}
	#endregion


}
