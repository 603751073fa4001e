/*
 * A formation's hero, root and camera positions; each FormationPosition pairs a hero id and init
 * type with x, y and z coordinates, all read-only outside their classes.
 */
using System.Collections.Generic;

public class FormationPosition : BaseModel
{
    public long HeroId { get; private set; }
    public HeroInitType Type { get; private set; }
    public float x { get; private set; }
    public float y { get; private set; }
    public float z { get; private set; }
}

public class MasterSettingFormation : MasterModel
{
    public List<FormationPosition> HeroPositions { get; private set; }
    public List<FormationPosition> RootPositions { get; private set; }
    public List<FormationPosition> CameraPositions { get; private set; }
}
