// Stand-in for the Google VR SDK's ControllerState: IControllerProvider's parameter, not read here.
namespace Gvr.Internal;

public class ControllerState
{
}
