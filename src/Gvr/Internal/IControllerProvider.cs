/*
 * Declares the controller backend contract: pause and resume hooks, plus reading state into a
 * caller-supplied ControllerState.
 */
namespace Gvr.Internal {
  internal interface IControllerProvider {
    
    void OnPause();
    void OnResume();
    void ReadState(ControllerState outState);
  
  }
}
