// Stand-in for the host CAD program's SDK (KD.SDK): the host is not on these machines. See Appli.cs.
namespace KD.SDK
{
    public enum PictureFormat { PNG }
}

namespace KD.SDK.SceneEnum
{
    /// <summary>Object info fields; names the plug-ins use for one field share one value.</summary>
    public enum ObjectInfo
    {
        OI_ID = 0,
        OI_NAME = 1,
        OI_REF = 2, OI_FURNREFERENCE = 2, Ref = 2,
        OI_CATALOG = 3, soiBlockCatalogue = 3,
        OI_CATALOGPATH = 4, soiFile = 4,
        OI_CATALOGFILENAME = 5,
        OI_BLOCKNAME = 6,
        soiX = 7,
        soiY = 8,
        soiZ = 9, POSZ = 9,
        DIMX = 12, OI_DIMENSIONX = 12, ObjectSizeX = 12, soiDimX = 12,
        DIMY = 13, OI_DIMENSIONY = 13, ObjectSizeY = 13, soiDimY = 13,
        DIMZ = 14, OI_DIMENSIONZ = 14, ObjectSizeZ = 14,
        STID_HANDING = 15, OI_FURNMIRROR = 15,
        STID_POS_RE = 16, OI_FURNSWITCHDIM = 16,
        OI_FURNAPPLYDIM = 17,
        OI_FURNDESCRIPTION = 18,
        OI_FURNFREE = 19,
        OI_FURNFURNITURETYPE = 20,
        OI_FURNHAND = 21,
        OI_FURNISH = 22,
        OI_FURNLINEAR = 23,
        OI_FURNMATERIALDESCRIPTIONOVER = 24,
        OI_FURNQUANTITY = 25,
        OI_JOINTMSSCR_RANK = 26,
        OI_MATERIALDESCRIPTION = 27,
        OI_ROTATION3DANGLE = 28,
        OI_CHANGEDFLAG = 29,
        ObjectSceneFileName = 30,
        ObjectSceneLayerID = 31,
        // 32 is the object-type field (a wall holds "7"); no name takes it.
        ObjectScriptVar0 = 33,
        ObjectScriptVar13 = 34,
        ObjectScriptVar14 = 35,
        ObjectScriptVar15 = 36,
        Rotation = 37,
        STID_ISINPOOL = 38,
        OBJECT_INFO_MODEL = 39,
    }

    public enum ViewMode { vmRight = 0, PhongWithoutShadows = 3, RealisticOriginalMatMesh = 5 }
}

namespace KD.SDK.CatalogEnum
{
    public enum InfoId { I_PRODUCT_FAMILY, I_NAME, ConfigFileNm, DefLanguageNm }

    public enum TableId
    {
        SECTIONS = 0, catalogTableChapters = 0,
        BLOCKS = 1, catalogTableGroups = 1, CatalogBlocksMd = 1,
        ARTICLES = 2, catalogTableLines = 2, CatalogTablesMd = 2,
        catalogTableTariffs = 3,
        catalogTablePrices = 4,
        CatalogPlanEntitiesMd = 5,
        CatalogSolidEntitiesMd = 6,
    }
}

namespace KD.SDK.AppliEnum
{
    public enum ObjectMenuItemsId { TOOLS_TOPPOS = 10, TOOLS_TOPPO23 = 23 }
    public enum ControlKey { NoControlKey }
    public enum VirtualKeyCode { NoKeyPressed }
}
