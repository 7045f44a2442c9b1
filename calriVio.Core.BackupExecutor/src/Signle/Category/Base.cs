/*
 * Serves as a base for per-category single-data backups. Derived classes implement Backup and
 * Query, and the helpers here store a model object as a BinaryFormatter file compressed to a
 * ".bak" copy and read it back through a binder that limits which types may be rebuilt. Progress
 * is split by _compressProportion: TriggerProgress advances a simulated value up to 100*(1-c), and
 * the packing step fills the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using calriVio.Utilities.ZIP;
using System.IO;
using calriVio.Utilities.FileOperation;
using System.Diagnostics;
using calriVio.Utilities.ThreadOperation;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.Extensions;

namespace calriVio.Core.BackupExecutor.Signle.Category
{
    public abstract class Base : ThreadControl
    {
        // 文件夹的名称和文件的前缀都使用域名生成MD5值
        public const string _suffix = ".bak";

        /// <summary>
        /// 总大小
        /// </summary>
        public long TotalSize { get; set; }

        /// <summary>
        /// 已拷贝的数据
        /// </summary>
        public double CopyedSize { get; set; }

        /// <summary>
        /// Holds the category's records; the members here never read or write it.
        /// </summary>
        public List<object> Data { get; set; }

        /// <summary>
        /// 压缩占比
        /// </summary>
        public double _compressProportion = 0;

        public event Action<double> Progress;

        /// <summary>
        /// Writes a console line and raises Progress unchanged, with no scaling by
        /// _compressProportion.
        /// </summary>
        public void OnProgress(double progress)
        {
            Console.WriteLine(string.Format("Signle backup <{0}> progress: {1}", this.GetType().Name, progress));
            Progress?.Invoke(progress);
        }

        public string GetFolderName(string domainName)
        {
            return FileTool.GetStringMD5(domainName);
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="savePath"></param>
        /// <returns></returns>
        public bool SerializeModel(Object data, string savePath)
        {
            // True only when serialization succeeded; a failed compression does not change the
            // result.
            bool ret = false;

            // 开始就删除，避免因文件存在无法创建FileStream
            FileTool.DeleteFile(savePath);

            BinaryFormatter binary = new BinaryFormatter();
            // The serializer runs inside the callback only when FileTool supplies a non-null
            // stream; otherwise ret stays false.
            FileTool.CreateFile(savePath, (stream) =>
            {
                if (stream != null)
                {
                    try
                    {
                        binary.Serialize(stream, data);
                        ret = true;
                    }
                    catch (Exception e)
                    {
                        Trace.TraceError("serialize model failed: " + e.Message);
                    }
                }
            });

            // 压缩一下再删除
            if (savePath.IsExistsFile())
            {
                var packTool = new FolderToPackTool();
                var packedPath = savePath + _suffix;

                packTool.Progress += PackTool_Progress;
                // Packing progress comes in through PackTool_Progress; the handler stays attached
                // to this local tool only.
                packTool.CompressFile(savePath, packedPath, Utilities.ZIP.OperationOutType.Siginle);

                if (packedPath.IsExistsFile())
                {
                    // Deleted before returning: the caller packs the category folder next, and a file
                    // deleted while it is packed fails the backup.
                    FileTool.DeleteFile(savePath);
                }
            }

            return ret;
        }

        private void PackTool_Progress(double progress)
        {
             // For example, with _compressProportion 0.2 and packing at 50, the result is 80 + 10
             // = 90.
             Progress?.Invoke((1 - _compressProportion) * 100 + progress * _compressProportion);
        }

        public T DeserializationModel<T>(string filePath)
        {
            if (!filePath.IsExistsFile())
            {
                // A missing file gives default(T), the same as a failed read.
                return default(T);
            }

            // The ".bak" archive is extracted next to itself, so the raw file reappears at the
            // path without the suffix.
            new FolderToPackTool().Extration(filePath, Directory.GetParent(filePath).FullName, OperationInType.Siginle);

            Object result = null;

            // For example, "x.bak" is read as "x"; a path without the suffix is read as given.
            string Sourcepath = filePath.EndsWith(_suffix) ? filePath.Substring(0, filePath.Length - _suffix.Length) : filePath;

            FileTool.OpenFile(Sourcepath, (stream) =>
            {
                if (stream != null)
                {
                    try
                    {
                        BinaryFormatter binary = new BinaryFormatter();
                        // The binder throws for any type it refuses; the catch below turns that
                        // into a null result.
                        binary.Binder = new BackupModelBinder();
                        result = binary.Deserialize(stream);
                    }
                    catch (Exception e)
                    {
                        Trace.TraceError("deserialize <" + filePath + "> failed: " + e.Message);
                    }
                }
            });

            // The extracted raw copy is removed after reading, so only the ".bak" archive stays on
            // disk.
            FileTool.DeleteFile(Sourcepath);

            if (result != null)
            {
                // A stored object that is not a T makes this cast throw InvalidCastException.
                return (T)result;
            }

            return default(T);
        }

        /// <summary>
        /// 备份文件只还原保存时写入的类型: 数据模型(Shared.BasicData、calriVio.Core.Backup.Model)、
        /// 基础类型及其数组和泛型集合; 其它类型拒绝, 文件按读取失败处理
        /// </summary>
        private sealed class BackupModelBinder : SerializationBinder
        {
            private static readonly Type[] _genericTypes =
            {
                typeof(List<>), typeof(Dictionary<,>), typeof(KeyValuePair<,>), typeof(Nullable<>),
                // Dictionary<string, ...> 序列化时写入的比较器
                EqualityComparer<string>.Default.GetType().GetGenericTypeDefinition()
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // The type is resolved from its assembly-qualified name. A null result, such as an
                // assembly that cannot be loaded, is refused the same way as a type that is not
                // allowed.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("type <" + typeName + "> is not allowed in a backup file");
                }
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                // An array is allowed when its element type is; for example int[][] is checked
                // down to int.
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }
                if (type.IsGenericType)
                {
                    // Both the generic definition and every type argument must pass. For example,
                    // List<string> passes, while a List of a type from another assembly fails.
                    return _genericTypes.Contains(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsAllowed);
                }
                return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(object) || type == typeof(DateTime)
                    || type.Assembly == typeof(Shared.BasicData.UniversalBase).Assembly
                    || type.Assembly == typeof(calriVio.Core.Backup.Model.DataBaseModel).Assembly;
            }
        }

        public void TriggerProgress(double from)
        {
            // Each iteration adds 0 to 9 (the upper bound of Random.Next is exclusive) and then
            // sleeps through ThreadControl.
            Random random = new Random();

            while (true)
            {
                from += random.Next(0, 10);
                this.Sleep(10);
                // The value stops at the share left for compression; with _compressProportion 0.2
                // it stops at 80, and packing fills the rest.
                if (from >= (100 * (1 - _compressProportion)))
                {
                    from = (100 * (1 - _compressProportion));
                    Progress?.Invoke(from);
                    break;
                }
                else
                {
                    Progress?.Invoke(from);
                }
            }
        }

        /// <summary>
        /// Each category subclass writes its data under saveFolder and returns whether it
        /// succeeded.
        /// </summary>
        public abstract bool Backup(PhoneTrans.Enums.DeviceData.MenuItemCategory category,
            string saveFolder, string deviceNumber);

        /// <summary>
        /// 查询备份数据
        /// </summary>
        /// <param name="backupPath"></param>
        /// <returns></returns>
        public abstract List<object> Query(PhoneTrans.Enums.DeviceData.MenuItemCategory category,
            string backupPath, CancellationTokenSource cancellation);
    }
}
