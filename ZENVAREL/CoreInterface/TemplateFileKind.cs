/*
 * Names three kinds of template file: application, user and default.
 */
namespace ZENVAREL.CoreInterface
{
  public enum TemplateFileKind
  {
    Application,
    User,
    Default
  }
}
