/// <summary>
/// Reaches the present badge of the face.
/// </summary>
public class FacePresentAccessor
{
	public GUIFacePresent facePresent;
}
