/*
 * The parts of FixRingPosition that FixRingPosition.cs lacks: an explicit parameterless
 * constructor and an empty Main.
 */
public partial class FixRingPosition
{
  public FixRingPosition () {}

  public virtual void Main()
  {
    return;
  }
}
