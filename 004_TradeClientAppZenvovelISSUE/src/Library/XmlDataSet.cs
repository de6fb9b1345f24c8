/*
 * Keeps one XML file in step with a DataSet that carries its own schema: every change loads the
 * whole file through Load, edits it in memory and writes it all back through Save. The static lock
 * is shared by every instance, so these read-modify-write cycles run one at a time within this
 * process. The reading and row methods log errors and return null or the message, while
 * UpdateXmlCounter and WriteNewXml let exceptions reach the caller.
 */
using System;
using System.Data;
using System.IO;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// XML文件与DataSet之间的读写（文件内嵌架构，第一个表存数据，预埋委托文件的第二个表存编号计数）
    /// </summary>
    public class XmlDataSet
    {
        /// <summary>
        /// 同一进程内读写文件的锁
        /// </summary>
        private static readonly object locker = new object();

        /// <summary>
        /// XML文件路径
        /// </summary>
        private string xmlPath;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="path">XML文件路径</param>
        public XmlDataSet(string path)
        {
            xmlPath = path;
        }

        /// <summary>
        /// 读取XML文件到DataSet，文件不存在或无法读取时返回null
        /// </summary>
        /// <returns>数据集</returns>
        public DataSet GetDataSetByXml()
        {
            try
            {
                // A missing or malformed file makes ReadXml throw, which is logged and turned into
                // null.
                return Load();
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("读取XML文件" + xmlPath + "错误：" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 按条件和排序读取第一个表
        /// </summary>
        /// <param name="rowFilter">筛选条件，如 " MarKet= 'A'"，空为全部</param>
        /// <param name="sort">排序，如 " ID asc"</param>
        /// <returns>数据视图</returns>
        public DataView GetDataViewByXml(string rowFilter, string sort)
        {
            DataSet ds = GetDataSetByXml();
            if (ds == null || ds.Tables.Count == 0)
            {
                // Returns an empty DataView instead of null, so callers always get an object.
                return new DataView();
            }
            return new DataView(ds.Tables[0], rowFilter, sort, DataViewRowState.CurrentRows);
        }

        /// <summary>
        /// 用模板文件覆盖生成新文件
        /// </summary>
        /// <param name="sourcePath">模板文件路径</param>
        /// <param name="targetPath">新文件路径</param>
        public void WriteNewXml(string sourcePath, string targetPath)
        {
            lock (locker)
            {
                // The target is overwritten if it exists; a missing source throws to the caller.
                File.Copy(sourcePath, targetPath, true);
            }
        }

        /// <summary>
        /// 更新第二个表第一行第一列的计数
        /// </summary>
        /// <param name="count">新的计数</param>
        public void UpdateXmlCounter(int count)
        {
            lock (locker)
            {
                DataSet ds = Load();
                // Only files with a second table work here; with a single table this index throws,
                // and nothing is caught.
                DataTable counter = ds.Tables[1];
                if (counter.Rows.Count == 0)
                {
                    // Adds the row on first use, so a fresh file with an empty counter table can
                    // still be updated.
                    counter.Rows.Add(counter.NewRow());
                }
                counter.Rows[0][0] = count;
                Save(ds);
            }
        }

        /// <summary>
        /// 在第一个表中添加一行并保存
        /// </summary>
        /// <param name="columns">列名</param>
        /// <param name="values">与列名一一对应的值</param>
        /// <returns>成功返回 "true"，否则返回错误信息</returns>
        public string WriteXmlByDataSet(string[] columns, string[] values)
        {
            try
            {
                // Taking the lock inside try means any exception releases the lock before it is
                // logged.
                lock (locker)
                {
                    DataSet ds = Load();
                    DataRow row = ds.Tables[0].NewRow();
                    for (int i = 0; i < columns.Length; i++)
                    {
                        // values is read at the same index as columns, so it must be at least as
                        // long; each string is converted to the column's type, and a bad name,
                        // short array or unconvertible value ends in the returned message.
                        row[columns[i]] = values[i];
                    }
                    ds.Tables[0].Rows.Add(row);
                    Save(ds);
                }
                return "true";
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("写入XML文件" + xmlPath + "错误：" + ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// 删除第一个表中某列的值在给定值之中的行并保存
        /// </summary>
        /// <param name="column">列名（不区分大小写）</param>
        /// <param name="values">要删除的值</param>
        /// <returns>成功返回 "true"，否则返回错误信息</returns>
        public string DeleteXmlRows(string column, string[] values)
        {
            try
            {
                lock (locker)
                {
                    DataSet ds = Load();
                    DataTable table = ds.Tables[0];
                    // Walks backwards so that RemoveAt does not shift rows not yet checked.
                    for (int i = table.Rows.Count - 1; i >= 0; i--)
                    {
                        // Cells are compared as text, so a numeric 5 matches "5", and an empty
                        // string matches a null cell.
                        if (Array.IndexOf(values, table.Rows[i][column].ToString()) >= 0)
                        {
                            table.Rows.RemoveAt(i);
                        }
                    }
                    Save(ds);
                }
                return "true";
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("删除XML文件" + xmlPath + "记录错误：" + ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// 读取文件（含架构）
        /// </summary>
        private DataSet Load()
        {
            // Monitor locks are re-entrant, so callers already holding locker can call Load
            // without blocking.
            lock (locker)
            {
                DataSet ds = new DataSet();
                ds.ReadXml(xmlPath);
                return ds;
            }
        }

        /// <summary>
        /// 连同架构写回文件，空表也能再次读出
        /// </summary>
        private void Save(DataSet ds)
        {
            // Save takes no lock of its own; each caller here calls it while holding locker.
            // WriteSchema also keeps column types, so values read back typed.
            ds.WriteXml(xmlPath, XmlWriteMode.WriteSchema);
        }
    }
}
