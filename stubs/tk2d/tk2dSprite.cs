// Stand-in for the 2D Toolkit add-on's static sprite: headless, all it has is tk2dBaseSprite's.
public class tk2dSprite : tk2dBaseSprite
{
}
