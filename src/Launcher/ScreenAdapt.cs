// How the UI fits the screen: the offsets the panels move their edge widgets by.
public class ScreenAdapt
{
    public bool m_bUseFullScreen = true;
    public bool m_bUseCameraFov = false;
    public float m_fAdaptDeltaX = 0f;
    public float m_fAdaptDeltaY = 0f;
}
