/*
 * FixRingPosition's explicit parameterless constructor and its empty Main.
 */
public partial class FixRingPosition
{
  public FixRingPosition () {}

  public virtual void Main()
  {
    return;
  }
}
