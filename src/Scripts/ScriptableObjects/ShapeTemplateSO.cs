/*
 * Stores a shape's lattice type, grid size and list of removed cells as a Unity asset; the data is
 * set through Initialize and read through getter properties.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ShapeTemplateSO : ScriptableObject
{
    #region VARIABLES
    [HideInInspector, SerializeField] private LatticeTypeEnum _latticeType;
    [HideInInspector, SerializeField] private int _width;
    [HideInInspector, SerializeField] private int _height;
    [HideInInspector, SerializeField] private List<Vector2Int> _deletedCells;

    public LatticeTypeEnum LatticeType => _latticeType;
    public int Width => _width;
    public int Height => _height;
    public List<Vector2Int> DeletedCells => _deletedCells;
    #endregion VARIABLES
    
    #region METHODS
    public void Initialize(LatticeTypeEnum latticeType, int width, int height, List<Vector2Int> deletedCells)
    {
        _latticeType = latticeType;
        _width = width;
        _height = height;
        // ToList copies the caller's list, so later edits to that list do not change the asset; a
        // null list makes ToList throw.
        _deletedCells = deletedCells.ToList();
    }
    #endregion METHODS
}
