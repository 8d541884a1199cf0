// Stand-in: the DDWCMS.biz namespaces that only `using` lines of the site name. The library that
// held them is not available; nothing of it is called, so the namespaces are declared empty.
namespace DDWCMS.biz.SysData { }
namespace DDWCMS.biz.Utilities { }
namespace DDWCMS.biz.Permission { }
