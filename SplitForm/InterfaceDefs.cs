/*
 * Declares a progress callback that takes a percentage, and a three-level sanction enum.
 */
namespace SplitForm {
  public delegate bool LoadProgress(int Percent);
  public enum ProdSanction {
    None = 0,
    Low,
    High
  }
}
