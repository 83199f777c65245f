/*
 * Detaches a cube's data set, internal fact table and fact table name into this snapshot, and
 * later reattaches them to a cube. FromCube moves each object out of the cube and clears the
 * cube's references and the objects' back-references to it. It also closes or drops every table's
 * open readers, writers and streams. ToCube hands the objects to the target cube, points the
 * back-references at it, rereads each table's header and then empties the snapshot, so FromCube
 * has to come first.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Web;

namespace SydeMex.CyriTia.Web
{ 
  internal class ImmanentCubeDirect : ImmanentCube
  {
    private Guid MetadataGuid;
    private TDataSet DS;
    private TInternalFactTable FT;
    private string FactTableName;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void FromCube(TCyriTia cube)
    {
      base.FromCube(cube); 
      TOLAPCube c = (TOLAPCube)cube;
      DS = c.fDataSet;
      c.fDataSet = null;
      DS.fCube = null;
      foreach (TDataTable t in DS.Tables)
      {
        t.fDataReader = null;
        t.fDbCommand = null;
        t.fDbStream = null;
        if (t.fDbWriter != null)
        {
          t.fDbWriter.Close();
          t.fDbWriter = null;
        }
        if (t.fDbReader != null)
        {
          t.fDbReader.Close();
          t.fDbReader = null;
        }
        if (t.fMemoStream != null)
        {
          t.fMemoStream.Close();
          t.fMemoStream = null;
        }
        if (t.fMemoWriter != null)
        {
          t.fMemoWriter.Close();
          t.fMemoWriter = null;
        }
        if (t.fMemoReader != null)
        {
          t.fMemoReader.Close();
          t.fMemoReader = null;
        }

      }
      FT = c.fInternalFactTable;
      if (FT != null)
        FT.fCube = null;
      c.fInternalFactTable = null;
      // With no fact table, FactTableName is left unchanged, which is null on a fresh snapshot.
      if(c.fFactTable != null)
      FactTableName = c.fFactTable.TableName;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void ToCube(TCyriTia cube)
    {
      base.ToCube(cube); 
      TOLAPCube c = (TOLAPCube)cube;
      c.fActive = Active;

      // The snapshot's data set keeps its own working directory: its table files are there (the
      // directory is removed when the data set's working directory object is finalized).
      c.fDataSet = DS;
      
      c.fDataSet.fCube = c; 
      foreach (TDataTable t in DS.Tables)
      {
        t.fDbFileName = null;
        t.ReadDbHeader();
      }
      DS = null;
      c.fInternalFactTable = FT;
      if(FT != null)
      FT.fCube = c;
      FT = null;
      // The fact table is found again by name in the restored data set rather than kept as an
      // object reference.
      c.fFactTable = c.fDataSet.fTables[FactTableName]; 
    }
  }
}
