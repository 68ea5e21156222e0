/*
 * Supplies the program's user-facing texts, either as constants or as static properties that
 * choose between a Chinese and an English string. Each property calls GetLangStr, which switches
 * on CurrentLanguage. CurrentLanguage starts as English and nothing in this class changes it, so
 * the properties return their English text. The constants are English only and do not follow
 * CurrentLanguage. Some texts are composite format strings whose {0} the caller fills in, as
 * CartoonManager does for the delete prompt.
 */
using System;
using System.Windows.Forms;

namespace Telsavan
{
    /// <summary>
    /// Holds no instance state; every member is static or const.
    /// </summary>
    class Language
    {
        /// <summary>
        /// Adding a language needs both a new value here and a branch in GetLangStr, because the
        /// default branch returns English.
        /// </summary>
        private enum LanguageType
        {
            Chinese,
            English,
        }
        /// <summary>
        /// Read on each property access, so the text is chosen when it is read. Strings already
        /// handed to controls, such as CartoonManager's menu item texts, keep the value they had at
        /// that moment.
        /// </summary>
        private static LanguageType CurrentLanguage = LanguageType.English;
        /// <summary>
        /// Chinese returns the first argument, and every other value falls to the default and
        /// returns the second.
        /// </summary>
        private static string GetLangStr(string chinese, string english)
        {
            switch (CurrentLanguage)
            {
                case LanguageType.Chinese:
                    return chinese;
                default:
                    return english;
            }
        }

        /// <summary>
        /// Constants are compiled into their callers and are the same in either language. 名称 and
        /// 顶面视图 reuse two of them as their English text.
        /// </summary>
        public const string 静态属性_索引表 = "Index Table";
        public const string 静态属性_索引的描述 = "When using an index table, the following values are index numbers";
        public const string 静态属性_索引的描述2 = "When using index tables, resources use index tables; When not using index tables, resources use graphical resources";
        public const string 静态属性_起始值 = "Start";
        public const string 静态属性_结束值 = "End";
        public const string 静态属性_属性 = "Property";
        public const string 静态属性_视角 = "View";
        public const string 静态属性_视角的描述 = "Perspective for placing graphics";
        public const string 静态属性_显示方式 = "Mode";
        public const string 静态属性_显示方式的描述 = "How to place graphics";
        public const string 静态属性_操作 = "Operate";
        public const string 静态属性_操作的描述 = "Perform special operations when placing graphics";
        public const string 静态属性_资源 = "Source";
        public const string 静态属性_名称 = "Name";

        public const string 静态属性_开始索引号 = "Start Index";
        public const string 静态属性_结束索引号 = "End Index";
        public const string 静态属性_索引号的描述 = "This value is invalid when not using an index table!";

        public const string 静态属性_底部 = "Bottom";
        public const string 静态属性_顶部 = "Top";


        public static String 窗口标题
        {
            get
            {
                return GetLangStr("3D*8光立方数据生成软件 v3.0", "3D*8 Cube v3.0");
            }
        }
        public static String 文件
        {
            get
            {
                return GetLangStr("文件", "File");
            }
        }
        public static String 新建
        {
            get
            {
                return GetLangStr("新建", "New");
            }
        }
        public static String 打开
        {
            get
            {
                return GetLangStr("打开", "Open");
            }
        }
        public static String 保存
        {
            get
            {
                return GetLangStr("保存", "Save");
            }
        }
        public static String 另存为
        {
            get
            {
                return GetLangStr("另存为", "Save As");
            }
        }
        public static String 编译
        {
            get
            {
                return GetLangStr("编译生成烧写文件", "Compile");
            }
        }
        public static String 退出
        {
            get
            {
                return GetLangStr("退出", "Exit");
            }
        }
        public static String 调试
        {
            get
            {
                return GetLangStr("调试", "Debug");
            }
        }
        public static String 电脑仿真运行
        {
            get
            {
                return GetLangStr("电脑仿真运行", "Run");
            }
        }
        public static String 配置
        {
            get
            {
                return GetLangStr("配置", "Setting");
            }
        }
        public static String 调试配置
        {
            get
            {
                return GetLangStr("调试配置", "Debug Setting");
            }
        }
        public static String 帮助
        {
            get
            {
                return GetLangStr("帮助", "Help");
            }
        }
        public static String 使用说明
        {
            get
            {
                return GetLangStr("使用说明", "Instructions for use");
            }
        }
        public static String 关于我们
        {
            get
            {
                return GetLangStr("关于我们", "About us");
            }
        }
        public static String 动画组
        {
            get
            {
                return GetLangStr("动画组", "Cartoon Group");
            }
        }
        public static String 图形资源列表
        {
            get
            {
                return GetLangStr("图形资源列表", "Source Group");
            }
        }
        public static String 索引表
        {
            get
            {
                return GetLangStr("索引表", "Index Group");
            }
        }
        public static String 预览效果
        {
            get
            {
                return GetLangStr("预览效果", "Preview");
            }
        }
        public static String 重命名
        {
            get
            {
                return GetLangStr("重命名", "Rename");
            }
        }
        /// <summary>
        /// The English text is the 静态属性_名称 constant, so both read Name.
        /// </summary>
        public static String 名称
        {
            get
            {
                return GetLangStr("名称", 静态属性_名称);
            }
        }
        public static String 确定
        {
            get
            {
                return GetLangStr("确定", "OK");
            }
        }
        public static String 平面图形
        {
            get
            {
                return GetLangStr("平面图形", "Plane");
            }
        }
        public static String 立体图形
        {
            get
            {
                return GetLangStr("立体图形", "Solid");
            }
        }
        public static String 数值
        {
            get
            {
                return GetLangStr("数值", "Number");
            }
        }
        public static String 仿真运行
        {
            get
            {
                return GetLangStr("仿真运行", "Simulation Run");
            }
        }
        public static String 动画
        {
            get
            {
                return GetLangStr("动画", "Cartoon");
            }
        }
        public static String 图形
        {
            get
            {
                return GetLangStr("图形", "Graph");
            }
        }
        public static String 索引
        {
            get
            {
                return GetLangStr("索引", "Index");
            }
        }
        public static String 音频动画
        {
            get
            {
                return GetLangStr("音频动画", "Audio Cartoon");
            }
        }
        public static String 音频模式
        {
            get
            {
                return GetLangStr("音频模式", "Model");
            }
        }
        public static String 间隔时间
        {
            get
            {
                return GetLangStr("间隔时间", "Interval");
            }
        }
        /// <summary>
        /// 添加 through 下移 label CartoonManager's context menu, where 复制 and 粘贴 get their shortcut
        /// hints appended.
        /// </summary>
        public static String 添加
        {
            get
            {
                return GetLangStr("添加", "Add");
            }
        }
        public static String 删除
        {
            get
            {
                return GetLangStr("删除", "Delete");
            }
        }
        public static String 复制
        {
            get
            {
                return GetLangStr("复制", "Copy");
            }
        }
        public static String 粘贴
        {
            get
            {
                return GetLangStr("粘贴", "Paste");
            }
        }
        public static String 上移
        {
            get
            {
                return GetLangStr("上移", "Move Up");
            }
        }
        public static String 下移
        {
            get
            {
                return GetLangStr("下移", "Move Down");
            }
        }
        public static String 点操作
        {
            get
            {
                return GetLangStr("点操作", "Point");
            }
        }
        public static String 线操作
        {
            get
            {
                return GetLangStr("线操作", "Line");
            }
        }
        public static String 平面操作
        {
            get
            {
                return GetLangStr("平面操作", "Plane");
            }
        }
        public static String 立体操作
        {
            get
            {
                return GetLangStr("立体操作", "Solid");
            }
        }
        public static String 静态操作
        {
            get
            {
                return GetLangStr("静态操作", "Static");
            }
        }
        public static String 高度操作
        {
            get
            {
                return GetLangStr("高度操作", "Hight");
            }
        }
        public static String 插入
        {
            get
            {
                return GetLangStr("插入", "Insert");
            }
        }
        public static String 新增
        {
            get
            {
                return GetLangStr("新增", "New");
            }
        }
        public static String 序号
        {
            get
            {
                return GetLangStr("序号", "ID");
            }
        }
        public static String 值
        {
            get
            {
                return GetLangStr("值", "Value");
            }
        }
        public static String 操作
        {
            get
            {
                return GetLangStr("操作", "Function");
            }
        }
        public static String 关闭全部
        {
            get
            {
                return GetLangStr("关闭全部", "Close All");
            }
        }
        public static String 清空
        {
            get
            {
                return GetLangStr("清空", "Clear");
            }
        }
        public static String 全显
        {
            get
            {
                return GetLangStr("全显", "All Set");
            }
        }
        public static String 顺时针旋转90度
        {
            get
            {
                return GetLangStr("顺时针旋转90度", "Rotate Right");
            }
        }
        public static String 逆时针旋转90度
        {
            get
            {
                return GetLangStr("逆时针旋转90度", "Rotate Left");
            }
        }
        public static string 帧数
        {
            get
            {
                return GetLangStr("帧数", "Count");
            }
        }
        public static string 帧间隔
        {
            get
            {
                return GetLangStr("帧间隔", "Time");
            }
        }
        public static string 帧间隔时长
        {
            get
            {
                return GetLangStr("毫秒", "ms");
            }
        }
        public static string 循环次数
        {
            get
            {
                return GetLangStr("循环次数", "Loop");
            }
        }
        public static string 换帧时清除显示缓存
        {
            get
            {
                return GetLangStr("换帧时清除显示缓存", "Clear display cache");
            }
        }

        /// <summary>
        /// These three take the layer number as {0}; string.Format with 3 gives Front: 3 in
        /// English, for example.
        /// </summary>
        public static string 正面视图层数
        {
            get
            {
                return GetLangStr("正面视图: 第{0}层", "Front: {0}");
            }
        }
        public static string 顶面视图层数
        {
            get
            {
                return GetLangStr("顶面视图: 第{0}层", "Top: {0}");
            }
        }
        public static string 左面视图层数
        {
            get
            {
                return GetLangStr("左面视图: 第{0}层", "Left: {0}");
            }
        }
        /// <summary>
        /// CartoonManager uses this as the caption of its delete confirmation box.
        /// </summary>
        public static String 提示
        {
            get
            {
                return GetLangStr("提示", "Tip");
            }
        }
        public static string 提示_文件版本过高
        {
            get
            {
                return GetLangStr("文件版本过高!", "The file version is too high!");
            }
        }
        public static string 提示_文件保存失败
        {
            get
            {
                return GetLangStr("文件保存失败!", "File save failed!");
            }
        }
        public static string 提示_文件打开失败
        {
            get
            {
                return GetLangStr("文件打开失败!", "File opening failed!");
            }
        }
        public static string 提示_资源数据超过上限
        {
            get
            {
                return GetLangStr("资源数超上限，无法继续添加!", "The number of resources exceeds the maximum limit, unable to continue adding!");
            }
        }
        public static string 提示_重命名失败
        {
            get
            {
                return GetLangStr("重命名失败，该名称已经存在!", "Renaming failed, the name already exists!");
            }
        }
        public static String 询问_是否保存工程
        {
            get
            {
                return GetLangStr("工程已经修改，是否需要先保存再关闭?", "The project has been modified. Do you need to save it before closing it?");
            }
        }
        /// <summary>
        /// Filled by string.Format with the node name; Cartoon_1, for example, gives Are you sure
        /// you want to delete Cartoon_1?
        /// </summary>
        public static String 询问_确认是否删除
        {
            get
            {
                return GetLangStr("确认要删除 {0}?", "Are you sure you want to delete {0}?");
            }
        }

        public static string 光立方工程文件
        {
            get
            {
                return GetLangStr("光立方工程文件", "3D Cube project");
            }
        }
        public static string 无动画数据
        {
            get
            {
                return GetLangStr("无动画数据!", "No cartton data!");
            }
        }
        public static string 数据长度超出
        {
            get
            {
                return GetLangStr("数据长度超出!", "The data length exceeds!");
            }
        }
        public static string 编译成功
        {
            get
            {
                // {0:p2} formats a fraction as a percentage with two decimals; 0.25 becomes 25.00
                // with the current culture's percent sign, for example.
                return GetLangStr("固件文件已生成, 目前使用{0:p2}", "The firmware file has been generated, and {0:p2} is currently used");
            }
        }
        public static string 公司网址
        {
            get
            {
                return GetLangStr("https://shop.example/", "https://cube-kit.example/");
            }

        }
        public static string 公司名称
        {
            get
            {
                return GetLangStr("示例商店", "Sample Maker Studio");
            }
        }
        public static string 是
        {
            get
            {
                return GetLangStr("是", "Yes");
            }
        }
        public static string 否
        {
            get
            {
                return GetLangStr("否", "No");
            }
        }

        public static string 空
        {
            get
            {
                return GetLangStr("空", "Null");
            }
        }
        public static string 不使用
        {
            get
            {
                return GetLangStr("不使用", "Not use");
            }
        }
        public static string 正面视图
        {
            get
            {
                return GetLangStr("正面视图", "Front");
            }
        }
        /// <summary>
        /// The English text is the 静态属性_顶部 constant, Top.
        /// </summary>
        public static string 顶面视图
        {
            get
            {
                return GetLangStr("顶面视图", 静态属性_顶部);
            }
        }
        public static string 左面视图
        {
            get
            {
                return GetLangStr("左面视图", "Left");
            }
        }
        public static string 无操作
        {
            get
            {
                return GetLangStr("无操作", "Null");
            }
        }
        public static string 向右旋转90度
        {
            get
            {
                return GetLangStr("向右旋转90度", "Rotate 90 DEG");
            }
        }
        public static string 向右旋转180度
        {
            get
            {
                return GetLangStr("向右旋转180度", "Rotate 180 DEG");
            }
        }
        public static string 向右旋转270度
        {
            get
            {
                return GetLangStr("向右旋转270度", "Rotate 270 DEG");
            }
        }
        public static string 左右镜像
        {
            get
            {
                return GetLangStr("左右镜像", "LR mirror");
            }
        }
        public static string 上下镜像
        {
            get
            {
                return GetLangStr("上下镜像", "UD mirror");
            }
        }
        public static string 设置
        {
            get
            {
                return GetLangStr("设置", "Set");
            }
        }
        public static string 清除
        {
            get
            {
                return GetLangStr("清除", "Clear");
            }
        }
        public static string 异或
        {
            get
            {
                return GetLangStr("异或", "Xor");
            }
        }
        public static string 取反
        {
            get
            {
                return GetLangStr("取反", "Not");
            }
        }
        /// <summary>
        /// Returns Clone in English, separate from 复制, whose English text is Copy.
        /// </summary>
        public static string 拷贝
        {
            get
            {
                return GetLangStr("拷贝", "Clone");
            }
        }
    }

}
