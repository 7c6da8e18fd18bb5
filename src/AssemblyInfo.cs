using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// 有关程序集的一般信息由以下
// 控制。更改这些特性值可修改
// 与程序集关联的信息。
[assembly: AssemblyTitle("PLKJ划线记录步进数据")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyProduct("BRIRIVIO")]
[assembly: AssemblyCopyright("示例设备公司")]

// 将 ComVisible 设置为 false 使此程序集中的类型
// 对 COM 组件不可见。如果需要从 COM 访问此程序集中的类型，
// 则将该类型上的 ComVisible 特性设置为 true。
[assembly: ComVisible(false)]

// 単体テストから内部クラスを参照する
[assembly: InternalsVisibleTo("BRIRIVIO.Tests")]

// 如果此项目向 COM 公开，则下列 GUID 用于类型库的 ID
[assembly: Guid("d38d568a-1ac7-49fb-80bc-03b3ecf2ef75")]

// 程序集的版本信息由下面四个值组成:
//
//      主版本
//      次版本
//      生成号
//      修订号
//
[assembly: AssemblyVersion("1.15.0.0")]
