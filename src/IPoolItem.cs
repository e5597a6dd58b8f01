/// <summary>
/// Declares the single Init method that poolable items must implement.
/// </summary>
public interface IPoolItem {

  void Init();

}
