/// <summary>
/// One flag per modifier that HackManager checks; all inactive at first.
/// </summary>
[System.Serializable]
public class Hacks
{
    /// <summary>
    /// Each field gets its own Hack instance, so a new Hacks has an object under every name and
    /// never shares one, and setting one flag's active leaves the others unchanged.
    /// </summary>
    public Hack superJump = new Hack();
    public Hack wallJump = new Hack();
    public Hack fastWalk = new Hack();
    public Hack strongPush = new Hack();
    public Hack mouseDragMode = new Hack();
    public Hack visiblePhysics = new Hack();
    public Hack gravityTiltMode = new Hack();
    public Hack explosiveMouse = new Hack();
    public Hack anvilMode = new Hack();
    public Hack pinkSheep = new Hack();
    public Hack turboMode = new Hack();
    public Hack superTurboMode = new Hack();
    public Hack airJump = new Hack();
    public Hack sheepAlwaysSmoking = new Hack();
    public Hack lightningTouch = new Hack();
}
