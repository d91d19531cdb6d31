using System.Collections.Generic;
using UnityEngine;
using static MazeDataHandlerStorage;

public class MazeLightSO : ScriptableObject
{
    [SerializeField] private string id;
    public string ID => id;
    
    [SerializeField] private RenderingPresetIDEnum rPID;
    public RenderingPresetIDEnum RenderingPresetID => rPID;

    [HideInInspector] [SerializeField] private Vector2Byte sP;
    public Vector2Byte StartPoint => sP;
    [HideInInspector] [SerializeField] private Vector2Byte eP;
    public Vector2Byte EndPoint => eP;
    [SerializeField] private int nbSeTC;
    public int NbSecondsToComplete => nbSeTC;
    [SerializeField] private int nbTTC;
    public int NbTileToComplete => nbTTC;
    [SerializeField] private int nbSwTC;
    public int UnusedOldParam => nbSwTC;
    [HideInInspector] [SerializeField] private List<CollectibleData> co;
    public List<CollectibleData> Collectibles => co;
    [HideInInspector] [SerializeField] private List<EnnemyData> en;
    public List<EnnemyData> Ennemies => en;
    [HideInInspector] [SerializeField] private LatticeTypeEnum lT;
    public LatticeTypeEnum LatticeType => lT;
    [HideInInspector] [SerializeField] private byte w;
    public byte Width => w;
    [HideInInspector] [SerializeField] private byte h;
    public byte Height => h;
    [HideInInspector] [SerializeField] private List<Vector2Byte> dC;
    public List<Vector2Byte> DeletedCells => dC;
    [HideInInspector] [SerializeField] private List<TunnelData> tu;
    public List<TunnelData> Tunnels => tu;
    
    [HideInInspector] [SerializeField] private string x1s;
    [HideInInspector] [SerializeField] private string y1s;
    [HideInInspector] [SerializeField] private string x2s;
    [HideInInspector] [SerializeField] private string y2s;

    public void Initialize(
        string id,
        LatticeData lattice,
        List<Vector2Int> deletedCells,
        List<BrokenWallData> brokenWalls,
        List<TunnelData> tunnels,
        LatticePoint startPoint, LatticePoint endPoint, 
        List<CollectibleData> collectibles, List<EnnemyData> ennemies,
        RenderingPresetIDEnum renderingPresetID,
        int nbSecondToComplete = 0,
        int nbTileToComplete = 0
        )
    {
#if UNITY_EDITOR
        UnityEditor.EditorUtility.SetDirty(this);
        this.id = id;
        this.rPID = renderingPresetID;
        this.sP = new Vector2Byte((byte)startPoint.x, (byte)startPoint.y);
        this.eP = new Vector2Byte((byte)endPoint.x, (byte)endPoint.y);
        this.nbSeTC = nbSecondToComplete;
        this.nbTTC = nbTileToComplete;
        this.lT = LatticeTypeEnum.RectangleGrid;
        this.w = (byte)lattice.Width;
        this.h = (byte)lattice.Height;
        
        this.co = collectibles;
        this.en = ennemies;
        
        this.dC = new List<Vector2Byte>();
        for (int i = 0; i < deletedCells.Count; i++)
            dC.Add(new Vector2Byte(deletedCells[i]));
        
        this.tu = new List<TunnelData>();
        for (int i = 0; i < tunnels.Count; i++)
            tu.Add(tunnels[i]);

        //Pour chaque Broken Wall on l'ajoute à la liste des brokenWalls selon le format décidé pour les SO.
        x1s = "";
        y1s = "";
        x2s = "";
        y2s = "";
        for (var i = 0; i < brokenWalls.Count; i++)
        {
            var p1 = new Vector2Int(brokenWalls[i].x1, brokenWalls[i].y1);
            var p2 = new Vector2Int(brokenWalls[i].x2, brokenWalls[i].y2);
            if (p1 == new Vector2Int((int)EndPoint.x, (int)EndPoint.y) && p2.x < p1.x)
            {
                p2.x += 1;				
            }
            else if (p2 == new Vector2Int((int)EndPoint.x, (int)EndPoint.y) && p1.x < p2.x)
            {
                p1.x += 1;
            }
           
            x1s += p1.x + "," + p2.x + (i<brokenWalls.Count-1? "," : "");
            y1s += p1.y + "," + p2.y + (i<brokenWalls.Count-1? "," : "");
            x2s += p2.x + "," + p1.x + (i<brokenWalls.Count-1? "," : "");
            y2s += p2.y + "," + p1.y + (i<brokenWalls.Count-1? "," : "");
        }
#endif
    }
    //Génère un journal décrit par cet asset à partir des données sérializées
    public MazeData ToMazeData()
    {
        List<CollectibleFlyingData> cfdList = new List<CollectibleFlyingData>();
        foreach(var c in Collectibles)
        {
            cfdList.Add(new CollectibleFlyingData(c, new Vector3(StartPoint.x, -StartPoint.y, 0), Quaternion.identity, new Vector3(1, 1, 1)));
        }
        List<EnnemyFlyingData> enfdList = new List<EnnemyFlyingData>();
        foreach(var n in Ennemies)
        {
            enfdList.Add(new EnnemyFlyingData(n, new Vector3(StartPoint.x, -StartPoint.y, 0), Quaternion.identity, new Vector3(1, 1, 1)));
        }
	    LatticeBuilder lattice = GenerateLattice();
        return new MazeData(
            ID,
            lattice,
            DeletedCells,
            GetBrokenWallDatas(lattice),
            Tunnels,
            FindLatticePoint(lattice, StartPoint),
            FindLatticePoint(lattice, EndPoint),
            cfdList,
            enfdList,
            GetTileLimit(),
            GetTimeLimit(),
            GetRenderingPresetId()
            );
    }

    private int GetTileLimit()
    {
        return NbTileToComplete;
    }

    private int GetTimeLimit()
    {
        return NbSecondsToComplete;
    }

    private int GetRenderingPresetId()
    {
        return (int)RenderingPresetID;
    }

    private List<BrokenWallData> GetBrokenWallDatas(LatticeBuilder lattice)
    {
        string[] x1s = this.x1s.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
        string[] y1s = this.y1s.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
        string[] x2s = this.x2s.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
        string[] y2s = this.y2s.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);

        List<BrokenWallData> brokenWalls = new List<BrokenWallData>();
        for (var i = 0; i < x1s.Length; i++)
        {
            var x1 = int.Parse(x1s[i]);
            var x2 = int.Parse(x2s[i]);
            var y1 = int.Parse(y1s[i]);
            var y2 = int.Parse(y2s[i]);
            Vector2Int p1;
            Vector2Int p2;

            p1 = new Vector2Int(x1, y1);
            p2 = new Vector2Int(x2, y2);

            var bwd = new BrokenWallData();
            LatticePoint v = FindLatticePoint(lattice, p1);

            if (v.x < lattice.Width) bwd.x1 = (byte)v.x;
            else bwd.x1 = (byte)(v.x - 1);
            bwd.y1 = (byte)v.y;
            
            v = FindLatticePoint(lattice, p2);

            if (v.x < lattice.Width) bwd.x2 = (byte)v.x;
            else bwd.x2 = (byte)(v.x - 1);
            bwd.y2 = (byte)v.y;

            brokenWalls.Add(bwd);
        }

        return brokenWalls;
    }

    private LatticeBuilder GenerateLattice()
    {
        switch (LatticeType)
        {
            case LatticeTypeEnum.RectangleGrid:
                RectangleGridBuilder b = new RectangleGridBuilder();
                b.Width = Width;
                b.Height = Height;
                return b;
        }

        //error
        return null;
    }

    LatticePoint FindLatticePoint(LatticeBuilder lattice, Vector2Int v2I)
    {
        return lattice.Points.Find(x => x.x == v2I.x && x.y == v2I.y);
    }

    LatticePoint FindLatticePoint(LatticeBuilder lattice, Vector2Byte v2B)
    {
        var v2I = new Vector2Int(v2B.x, v2B.y);
        return FindLatticePoint(lattice, v2I);
    }
}
