// Modules of the larger program that first-commit files import with `using` but take nothing from.
// Each namespace holds one empty internal class so that the namespace exists.
namespace ArchitectSearch { internal class ArchitectSearchModule { } }
namespace Components { internal class ComponentsModule { } }
namespace Lanvavia.Tools { internal class LanvaviaToolsModule { } }
namespace LMTree { internal class LMTreeModule { } }
namespace PowerBIPlay { internal class PowerBIPlayModule { } }
namespace ProjectManager { internal class ProjectManagerModule { } }
namespace Services { internal class ServicesModule { } }
namespace Task { internal class TaskModule { } }
namespace WDocument { internal class WDocumentModule { } }
namespace WF_Services { internal class WF_ServicesModule { } }
namespace WProcess { internal class WProcessModule { } }
namespace WSetting { internal class WSettingModule { } }
