// Stand-in for the AbpUi resource of Volo.Abp.UI.
namespace Localization.Resources.AbpUi;

public class AbpUiResource
{
}
