/*
 * Manages each examinee's exam-paper file in the Data folder under the application base directory,
 * and turns a finished paper into a score, a per-knowledge-point summary and a PDF report.
 * CreateAndSaveExamineePaper picks a paper from an ExamTemp and may shuffle its topics and
 * options. It reports the chosen topic IDs through DataCom, installs the paper as
 * DataBaseConfig.CurExamPaper and writes it to disk. The other save, load and delete methods read
 * or write that shared CurExamPaper through the path built by GetExamineePaperPath.
 * GetExamScoreFromPaper grades a paper and builds the answer-sheet JSON, GetStatisticFromExamScore
 * groups its per-topic results, and the two export methods lay both out in an A4 PDF with
 * iTextSharp.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ExamSystem.Entity.ExamClass;
using ExamSystem.Entity.ExamManage;
using ExamSystem.Controler;
using ExamSystem.Helper;
using ExamSystem.Helper.Constant;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ExamSystem.Data
{
    /// <summary>
    /// 对Data文件夹中的考生试卷文件进行相关操作
    /// </summary>
    public class DataFile
    {

        /// <summary>
        /// 将下载的试卷保存到考试服务器（相当于把试卷分发到服务器）
        /// IdNumber：考生身份证号码
        /// </summary>
        public static void SaveExamineePaper(string examTempSubjectCode, ExamPaper paper, string IdNumber, string examTempID)
        {
            // The file name comes from GetExamineePaperPath and contains the current date, so the
            // other methods find this file only on the same day.
            string strPath = GetExamineePaperPath(examTempSubjectCode, IdNumber, examTempID);
            // Unlike the ExamTemp overload further down, this one serializes the paper passed in
            // rather than DataBaseConfig.CurExamPaper, and applies EncryptDES whatever the IsDebug
            // flag says.
            string strJson = EncrypHelper.EncryptDES(JsonConvert.SerializeObject(paper));
            // FileHelper.SaveFileStream receives the finished text and the full path; no folder is
            // created here, unlike the other save methods.
            FileHelper.SaveFileStream(strJson, strPath);
        }

        /// <summary>
        /// 检测考试数据存储文件是否存在
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="examinee"></param>
        /// <returns></returns>
        public static bool IsExists(ExamTemp temp, Examinee examinee)
        {
            // Only today's file name is checked, so a paper saved on an earlier date is reported
            // as missing; the examinee's ExamineeID fills the ID-card part of the name.
            return File.Exists(GetExamineePaperPath(temp.ExamSubjectCode, examinee.ExamineeID, temp.ExamTempID));
        }

        /// <summary>
        /// 创建并保存考生试卷(随机组卷)
        /// 抽到的题号保存到服务器
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="examinee"></param>
        /// <returns></returns>
        public static string CreateAndSaveExamineePaper(ExamTemp temp, Examinee examinee)
        {
            //文件夹
            string directoryPath = AppDomain.CurrentDomain.BaseDirectory + "Data\\";
            //仅文件名
            string onlyFileName = temp.ExamSubjectCode + examinee.ExamineeID + ".data";
            //包含地址的文件名
            string path = GetExamineePaperPath(temp.ExamSubjectCode, examinee.ExamineeID, temp.ExamTempID);

            #region 创建Data文件件
            // The Data folder is created first so the paper file written at the end of this method
            // has a folder to go into.
            if (!FileHelper.DirectoryIsExists(directoryPath))
            {
                FileHelper.CreateDirectory(directoryPath);
            }
            #endregion

            #region 若存在考试记录文件则删除
            // An existing file for the same template, subject, examinee and day is removed, so
            // each call starts a fresh paper and drops any answers saved in the old one.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            #endregion

            #region 随机组卷
            // ids collects TitleIDs in the final topic order, which after shuffling may differ
            // from the order stored in the template's paper.
            var ids = new List<string>();
            // The paper comes from temp.PaperList through CreateRandomPaper, which also decides
            // whether topics and options are shuffled.
            ExamPaper paper = CreateRandomPaper(temp);

            // IsTop is taken from the template, so every paper drawn from one template carries the
            // same value.
            paper.IsTop = temp.IsTop;

            //发送需要随机抽取的 ID 序号
            foreach (var item in paper.TopicList)
            {
                // One entry per topic; the list has exactly as many IDs as the paper has topics.
                ids.Add(item.TitleID);
            }

            var dataCom = new DataCom();
            // The service address is the configured IP and port joined by a colon, e.g. IP "host"
            // and port "8080" give "host:8080".
            dataCom.SetUrl(SystemConfig.ObjectSystemConfigEntity.IP + ":" + SystemConfig.ObjectSystemConfigEntity.Port);

            // The IDs travel as one comma-separated string, e.g. topics "a", "b", "c" become
            // "a,b,c", sent with the template ID.
            string strSendIds = string.Join(",", ids);
            dataCom.Distribution(temp.ExamTempID, strSendIds);

            // The log line carries the same template ID and ID string that were sent, so the two
            // can be matched.
            SaveLog.WriteLog("生成试卷：" + temp.ExamTempID + ",序号：" + strSendIds);

            #endregion

            #region 保存考生试卷
            // ExamPaperID becomes subject code plus examinee ID plus ".data", e.g. "C2" and "A"
            // give "C2A.data"; this is also the return value.
            paper.ExamerID = examinee.ExamineeID;
            // This short name is not the on-disk name, which comes from GetExamineePaperPath and
            // also holds the template ID and the date.
            paper.ExamPaperID = onlyFileName;

            //必须先交换考试开始时间,这个很重要！！
            string curTime = DataBaseConfig.CurExamPaper?.ExamStartTime ?? string.Empty;
            // The previous paper's ExamStartTime (or an empty string if there was none) is read
            // before the swap and written onto the new paper. A start time recorded before this
            // paper was created therefore survives; reading it after the assignment would only
            // return the new paper's own value.
            DataBaseConfig.CurExamPaper = paper;
            DataBaseConfig.CurExamPaper.ExamStartTime = curTime;

            // The JSON is taken from paper, which after the assignment above is the same object
            // set as CurExamPaper, start time included.
            string strJson = JsonConvert.SerializeObject(paper);
            // In debug mode the file holds plain JSON; otherwise the JSON is passed through
            // EncrypHelper.EncryptDES before writing.
            if (!SystemConfig.ObjectSystemConfigEntity.IsDebug)
            {
                strJson = EncrypHelper.EncryptDES(strJson);
            }
            FileHelper.SaveFileStream(strJson, path);
            #endregion

            // Callers get the short ExamPaperID name, not the full path of the saved file.
            return onlyFileName;
        }

        /// <summary>
        /// 保存考生试卷或者覆盖改写
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="examinee"></param>
        public static void SaveExamineePaper(ExamTemp temp, Examinee examinee)
        {
            // temp and examinee only choose the file name; the content always comes from
            // DataBaseConfig.CurExamPaper.
            string path = GetExamineePaperPath(temp.ExamSubjectCode, examinee.ExamineeID, temp.ExamTempID);
            // The caller must have created or loaded the current paper first, because the shared
            // CurExamPaper is what gets written.
            string writeString = JsonConvert.SerializeObject(DataBaseConfig.CurExamPaper);
            // Same rule as in CreateAndSaveExamineePaper: plain JSON when IsDebug is set,
            // encrypted text otherwise.
            if (!SystemConfig.ObjectSystemConfigEntity.IsDebug)
            {
                writeString = EncrypHelper.EncryptDES(writeString);
            }
            // The logged text is exactly the string written to disk, so in non-debug mode it is
            // the encrypted form.
            SaveLog.WriteLog("保存试题]" + writeString);
            FileHelper.SaveFileStream(writeString, path);

        }

        /// <summary>
        /// 获取考生试卷
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="examinee"></param>
        public static void GetExamineePaper(ExamTemp temp, Examinee examinee)
        {
            // Only the Data folder is built here; the file name itself comes from
            // GetExamineePaperPath.
            string directoryPath = AppDomain.CurrentDomain.BaseDirectory + "Data\\";
            //包含地址的文件名
            string path = GetExamineePaperPath(temp.ExamSubjectCode, examinee.ExamineeID, temp.ExamTempID);
            #region 创建Data文件件
            // The folder is created even though this method only reads, so later writes to the
            // same path find it in place.
            if (!FileHelper.DirectoryIsExists(directoryPath))
            {
                FileHelper.CreateDirectory(directoryPath);
            }
            #endregion

            // The file text from FileHelper.LoadFileStream goes through
            // DeserializeObject_DecryptDES, and the resulting ExamPaper replaces
            // DataBaseConfig.CurExamPaper, including its ExamStartTime.
            DataBaseConfig.CurExamPaper = FileHelper.LoadFileStream(path).DeserializeObject_DecryptDES<ExamPaper>();
        }

        /// <summary>
        /// 删除考生试卷
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="examinee"></param>
        public static void DeleteExamineePaper(ExamTemp temp, Examinee examinee)
        {
            // The main paper path is computed once and reused for the answer-sheet and paper
            // copies written below.
            string directoryPath = AppDomain.CurrentDomain.BaseDirectory + "Data\\";
            string path = GetExamineePaperPath(temp.ExamSubjectCode, examinee.ExamineeID, temp.ExamTempID);

            ///添加一个答卷数据
            string dtkData = DataBaseConfig.CurExamScore.AllAnswer;

            #region 创建Data文件件
            // The folder is created before the two copies are written next to the main file.
            if (!FileHelper.DirectoryIsExists(directoryPath))
            {
                FileHelper.CreateDirectory(directoryPath);
            }
            #endregion

            ///保存答案文件
            FileHelper.SaveFileStream(dtkData, path.Replace(".data", "_dtk.data"));
            ///保存考题文件
            string strJson = JsonConvert.SerializeObject(DataBaseConfig.CurExamPaper);
            // The answer-sheet text is written as is, while the paper copy gets the same
            // IsDebug-dependent encryption as the main paper file.
            if (!SystemConfig.ObjectSystemConfigEntity.IsDebug)
            {
                strJson = EncrypHelper.EncryptDES(strJson);
            }

            // Both copies use the main file name with ".data" replaced, e.g. T1_C2_A_ plus the
            // date and ".data" becomes the same name ending in "_dtk.data" or "_kt.data". Replace
            // acts on every ".data" in the path, not only the extension. The main file is deleted
            // only after both copies are written, and CheckDtk looks for the "_dtk.data" copy.
            FileHelper.SaveFileStream(strJson, path.Replace(".data", "_kt.data"));

            ///删除DATA文件
            File.Delete(path);
        }

        /// <summary>
        /// 检测答题卡是否存在，
        /// 若提交试卷后的即考试结束后的答题存储文件已存在，则不允许再次考试
        /// </summary>
        /// <param name="temp">试卷类型</param>
        /// <param name="examinee">考生</param>
        public static bool CheckDtk(ExamTemp temp, Examinee examinee)
        {
            ///答题卡路径
            string dtkPath = GetExamineePaperPath(temp.ExamSubjectCode, examinee.ExamineeID, temp.ExamTempID).Replace(".data", "_dtk.data");
            ///文件存在返回真
            return FileHelper.FileIsExists(dtkPath);
        }
        /// <summary>
        /// Builds the full path of an examinee's working paper file: the Data folder under the
        /// application base directory, then template ID, subject code and ID-card number joined by
        /// underscores, then today's date as yyyyMMdd and ".data".
        /// </summary>
        private static string GetExamineePaperPath(string examTempSubjectCode, string IdCardNumber, string examTempID)
        {
            // Because DateTime.Now is part of the name, every lookup here only sees files from the
            // current day. For template "T1", subject "C2" and number "A", the name is T1_C2_A_,
            // then the eight-digit date, then ".data".
            return AppDomain.CurrentDomain.BaseDirectory + "Data\\" + examTempID + '_' + examTempSubjectCode + '_' + IdCardNumber + '_' + DateTime.Now.ToString("yyyyMMdd") + ".data";
        }

        /// <summary>
        /// 创建一套随机试卷
        /// </summary>
        /// <param name="temp"></param>
        /// <returns></returns>
        public static ExamPaper CreateRandomPaper(ExamTemp temp)
        {
            // A new Random is made on each call, seeded by ORing the low and high 32-bit halves of
            // DateTime.Now.Ticks, so the seed changes with the clock.
            long tick = DateTime.Now.Ticks;
            //解决卡线程问题  //避免0 出现商为负数的问题 
            Random ran = new Random((int)(tick & 0xFFFFFFFFL) | (int)(tick >> 32));

            // 从试卷列表中随机抽取一套试卷
            int index = ran.Next() % temp.PaperList.Count;


            // Random.Next() never returns a negative value, so the modulo gives an index from 0 to
            // Count - 1; e.g. Next() = 10 with three papers gives index 1. An empty PaperList
            // makes the modulo throw DivideByZeroException.
            ExamPaper paper = temp.PaperList[index];
            // The chosen paper takes the template's subject code, so later file names and the
            // score carry the template's code, not the paper's own.
            paper.ExamSubjectCode = temp.ExamSubjectCode;//试卷类型设置为临时试卷类型(专业，通用)


            //对于非通用的考试则需要打乱试题
            if (!string.IsNullOrEmpty(temp.ExamSubjectType) && !temp.ExamSubjectType.Equals("1"))
            {
                // Topics and options are reshuffled only when ExamSubjectType is set and is not
                // "1"; for "1", null or an empty type, the stored topic and option order is kept.
                paper.TopicList = CreateRandomTopicNotUseSort(paper); //非通用试题随机
            }


            // The paper is returned with its topic order and option order already final; nothing
            // here writes it to disk.
            return paper;
        }

        /// <summary>
        /// 创建随机试题
        /// </summary>
        /// <param name="paper">试卷</param>
        /// <returns>随机试题</returns>
        public static List<ExamTopic> CreateRandomTopicNotUseSort(ExamPaper paper)
        {
            var newTopicList = new List<ExamTopic>();
            // The result list has one entry per original topic; no topic is dropped or repeated,
            // because randomIndexes is a permutation.
            List<ExamTopic> list = paper.TopicList;
            // randomIndexes is a permutation of 0..Count-1 from GetRandomInts. It is drawn even
            // when IsShuffle is false, and then only its length is used.
            List<int> randomIndexes = GetRandomInts(list.Count);
            // With IsShuffle, position i takes the topic at randomIndexes[i]; for three topics and
            // indexes [2,0,1] the new order is topic 2, topic 0, topic 1.
            for (int i = 0; i < randomIndexes.Count; i++)
            {
                //是否打乱题目的顺序
                if (paper.IsShuffle)
                {
                    ///专业科目（带套数）需要随机打乱题目，而通用科目（带套数）无需随机打乱题目
                    var topic = list[randomIndexes[i]];
                    // Options are shuffled in both branches, so only the topic order depends on
                    // IsShuffle; each topic's OptionList is replaced with a newly ordered list.
                    topic.OptionList = CreateRandomOptionNotUseSort(topic);
                    newTopicList.Add(topic);
                }
                else
                {
                    // Without IsShuffle, topic i stays at position i, but its options are still
                    // reordered.
                    var topic = list[i];
                    topic.OptionList = CreateRandomOptionNotUseSort(topic);
                    newTopicList.Add(topic);
                }
            }
            // Callers assign this list back to paper.TopicList; this method only reads the paper's
            // list and does not replace it.
            return newTopicList;
        }

        /// <summary>
        /// One Random instance, built once with the parameterless constructor, serves every
        /// GetRandomInts call; unlike CreateRandomPaper it is not reseeded per call.
        /// </summary>
        private static readonly Random RandomInts = new Random();

        /// <summary>
        /// 得到小于largeInt  的List随机数
        /// </summary>
        /// <param name="largeInt"></param>
        /// <returns></returns>
        public static List<int> GetRandomInts(int largeInt)
        {
            // Builds a random permutation of 0..largeInt-1 by rejection: values are drawn from [0,
            // largeInt) and kept only if not yet present.
            List<int> items = new List<int>();
            var random = RandomInts;
            // The loop ends once largeInt distinct values are held; for largeInt 0 or below it
            // never runs and the list is empty.
            while (items.Count < largeInt)
            {
                int ranInt = random.Next(0, largeInt);
                // Contains scans the whole list, and late draws mostly hit values already taken,
                // so the work grows faster than linearly with largeInt.
                if (!items.Contains(ranInt))
                {
                    // Insertion order is draw order, so for largeInt 3 the draws 2, 2, 0, 1 give
                    // [2, 0, 1].
                    items.Add(ranInt);
                }
            }
            return items;
        }

        /// <summary>
        /// 获取随机答案
        /// </summary>
        /// <param name="topic">题目编号</param>
        /// <returns>随机答案</returns>
        public static List<ExamTopicOption> CreateRandomOptionNotUseSort(ExamTopic topic)
        {
            var newOptionList = new List<ExamTopicOption>();
            List<ExamTopicOption> list = topic.OptionList;
            // The permutation has as many entries as there are options, so every option appears
            // exactly once in the new list.
            List<int> randomIndexes = GetRandomInts(list.Count);
            for (int i = 0; i < randomIndexes.Count; i++)
            {
                // An empty OptionList gives an empty list. Because option order changes,
                // GetExamScoreFromPaper sorts by OptionOrder before it records choice indexes.
                newOptionList.Add(list[randomIndexes[i]]);
            }
            return newOptionList;
        }

        /// <summary>
        /// example：S1
        /// </summary>
        /// <param name="optionType">题目编号</param>
        /// <returns>获取考试类型编码</returns>
        public static string GetExamTopicTypeStr(int optionType)
        {
            // Codes 1 to 5 map to the five SystemConstant type strings; any other code, including
            // 6 to 8 that GetExamScoreFromPaper grades, gives an empty string.
            switch (optionType)
            {
                case 1:
                    return SystemConstant.DanXuanTi;
                case 2:
                    return SystemConstant.DuoXuanTi;
                case 3:
                    return SystemConstant.PanDuanTi;
                case 4:
                    return SystemConstant.TianKongTi;
                case 5:
                    return SystemConstant.WenDaTi;
                default:
                    return "";
            }
        }


        /// <summary>
        /// 获取最终考试成绩
        /// 得到考试的成绩，主要是考试成绩及考试答案
        /// </summary>
        /// <param name="paper"></param>
        /// <param name="examinee"></param>
        /// <param name="examTempID"></param>
        /// <returns></returns>
        public static ExamScore GetExamScoreFromPaper(ExamPaper paper, Examinee examinee, string examTempID)
        {
            // Header fields are copied from the paper and the examinee, and examTempID is stored
            // as ChoosedExamTempId; both topic lists start empty and are filled below.
            ExamScore score = new ExamScore
            {
                ChoosedExamTempId = examTempID,
                ScoreTopicList = new List<ExamScoreTopic>(),
                ScoreATopicList = new List<ExamScoreAnswerTopic>(),
                ExamineeName = examinee.ExamineeName,
                ExamineeID = examinee.ExamineeID,
                ExamPaperName = paper.ExamPaperName,
                ExamAreaID = paper.ExamAreaID,
                ExamSubject = paper.ExamSubject,
                ExamSubjectCode = paper.ExamSubjectCode,
                TotalScore = paper.TotalScore,
                PassedScore = paper.PassedScore,
                IsMakeUP = examinee.IsMakeUp,
            };

            // Running total of earned points; it becomes ExamerScore once every topic has been
            // graded.
            decimal examScore = default(decimal);

            JArray jArray;
            ExamScoreTopic scoredTopic;
            bool allOptionsMatch;
            ExamScoreAnswerTopic scoreATopic;
            bool isCorrect;

            // Each topic adds one ExamScoreTopic to ScoreTopicList whatever its type; OptionType
            // picks the grading rule below, and the full TopicScore and KnowledgePoint are copied
            // for the statistics.
            foreach (var topic in paper.TopicList)
            {
                scoredTopic = new ExamScoreTopic
                {
                    TitleID = topic.TitleID,
                    TopicScore = topic.TopicScore,
                    KnowledgePoint = topic.KnowledgePoint
                };

                //单选题、多选题、判断题
                if (topic.OptionType == 1
                    || topic.OptionType == 2
                    || topic.OptionType == 3)
                {
                    // Types 1 to 3 are all or nothing: every option's SelectValue must equal its
                    // CorrectValue, so a wrong pick and a missed correct option both give zero.
                    // With four options where B and D are correct, picking only B leaves D
                    // mismatched and scores 0.
                    allOptionsMatch = true;
                    foreach (var op in topic.OptionList)
                    {
                        if (op.SelectValue == op.CorrectValue)
                            continue;
                        else
                        {
                            allOptionsMatch = false;
                            break;
                        }
                    }
                    // A topic with no options keeps allOptionsMatch true and earns full marks.
                    scoredTopic.ExamerTopicScore = allOptionsMatch ? topic.TopicScore : decimal.Zero;
                }

                //填空题
                if (topic.OptionType == 4)
                {
                    isCorrect = true;
                    // Fill-in compares only the first option, after Trim and ToLower on both
                    // sides, so " Paris" matches "paris"; a null answer scores zero.
                    if (topic.OptionList[0].FillInValue == null || topic.OptionList[0].FillInValue.Trim().ToLower() != topic.OptionList[0].FillCorrectValue.Trim().ToLower())
                    {
                        isCorrect = false;
                    }
                    // There is no partial credit here either: either TopicScore or zero.
                    scoredTopic.ExamerTopicScore = isCorrect ? topic.TopicScore : decimal.Zero; 
                }
                //问答题
                if (topic.OptionType == 5)
                {
                    // Essay answers are not graded here; the text goes to ScoreATopicList with a
                    // zero score, and this branch sets no ExamerTopicScore on scoredTopic.
                    scoreATopic = new ExamScoreAnswerTopic
                    {
                        TitleID = topic.TitleID,
                        Title = topic.ExamTitle,
                        TopicAnswer = topic.OptionList[0].FillInValue,
                        ExamerTopicScore = decimal.Zero
                    };
                    // ScoreATopicList gets one entry per essay topic, in topic order.
                    score.ScoreATopicList.Add(scoreATopic);
                }

                //多项拖拽
                if (topic.OptionType == 6)
                {
                    isCorrect = true;
                    // Multi-item drag requires FillInValue to be non-null, but the comparison with
                    // FillCorrectValue uses FillInValueNew, again trimmed and lower-cased.
                    if (topic.OptionList[0].FillInValue == null || topic.OptionList[0].FillInValueNew == null
                    || topic.OptionList[0].FillInValueNew.Trim().ToLower() != topic.OptionList[0].FillCorrectValue.Trim().ToLower())
                    {
                        isCorrect = false;
                    }
                    scoredTopic.ExamerTopicScore = isCorrect ? topic.TopicScore : decimal.Zero;
                }
                //单选拖拽、图片拖拽
                if (topic.OptionType == 7 || topic.OptionType == 8)
                {
                    // For single-choice and picture drag, FillInValueNew is expected to hold
                    // "true" or "false" in any case, with spaces trimmed.
                    isCorrect = false;
                    try
                    {
                        // A null value or any other text makes Trim or bool.Parse throw; the empty
                        // catch swallows it and isCorrect stays false, so the topic scores zero.
                        isCorrect = bool.Parse(topic.OptionList[0].FillInValueNew.Trim().ToLower());
                    }
                    catch 
                    { 
                    
                    }
                    scoredTopic.ExamerTopicScore = isCorrect ? topic.TopicScore : decimal.Zero; 
                }



                // ExamerScore is the plain sum of the earned topic scores; e.g. topics earning 5,
                // 0 and 3 give 8.
                examScore += scoredTopic.ExamerTopicScore;
                score.ScoreTopicList.Add(scoredTopic);
            }


            //给每道题分配答题数据
            jArray = new JArray();
            // The second pass builds the answer-sheet JSON: one object per topic in the paper's
            // current topic order, with "ID" the TitleID and "Choice" a comma-joined string.
            for (int pi = 0; pi < paper.TopicList.Count; pi++)
            {
                JObject jObj = new JObject();
                string tID = paper.TopicList[pi].TitleID; //新系统既可以是int类型也可能以字母和数字的结合
                jObj["ID"] = tID;
                List<string> list = new List<string>();
                // Options are sorted by OptionOrder, so choice indexes refer to the stored option
                // order and not the shuffled order the examinee saw.
                List<ExamTopicOption> optionList = paper.TopicList[pi].OptionList.OrderBy(d => d.OptionOrder).ToList();
                for (int ci = 0; ci < optionList.Count; ci++)
                {
                    // For types other than 1 to 3, every option adds an entry even when empty, so
                    // Choice has one entry per option.
                    if (paper.TopicList[pi].OptionType != 1
                        && paper.TopicList[pi].OptionType != 2
                        && paper.TopicList[pi].OptionType != 3)
                    {
                        //填空题处理方式

                        string innerValue = optionList[ci].FillInValue;
                        // For drag types 6 to 8 the text comes from FillInValueNew instead of
                        // FillInValue.
                        if (paper.TopicList[pi].OptionType == 6
                            || paper.TopicList[pi].OptionType == 7 || paper.TopicList[pi].OptionType == 8)
                        {
                            if (optionList[ci].FillInValueNew != null)
                            {
                                innerValue = optionList[ci].FillInValueNew;
                            }
                            else
                            {
                                // A null FillInValueNew becomes "", which then passes the null
                                // check below and is stored as a single space.
                                innerValue = "";
                            }
                        }
                        if (innerValue != null)
                        {
                            // A space is appended before HtmlEncode, so "a<b" becomes "a&lt;b ". A
                            // null FillInValue for types 4 and 5 becomes "" with no space.
                            innerValue = HttpUtility.HtmlEncode(innerValue + " ");
                        }
                        else
                        {
                            innerValue = "";
                        }
                        list.Add(innerValue);

                    }
                    else if (optionList[ci].SelectValue)
                    {
                        // For types 1 to 3 only selected options are listed, by their index in the
                        // sorted list; with four options and the second and fourth selected,
                        // Choice is "1,3". No selection gives an empty Choice.
                        list.Add(ci.ToString());
                    }
                }
                // Entries are joined by commas, so a fill-in text that itself contains a comma
                // cannot be told apart from two entries.
                jObj["Choice"] = string.Join(",", list.ToArray());
                jArray.Add(jObj);
            }
            // AllAnswer holds this JSON array as text; DeleteExamineePaper writes
            // DataBaseConfig.CurExamScore.AllAnswer to the _dtk file.
            score.AllAnswer = JsonConvert.SerializeObject(jArray);
            score.ExamerScore = examScore;

            return score;
        }

        /// <summary>
        /// 获取考试知识点统计
        /// </summary>
        /// <param name="score"></param>
        /// <returns></returns>
        public static List<ExamStatisticByKnowledge> GetStatisticFromExamScore(ExamScore score)
        {
            // One entry per knowledge point, built in a single pass over ScoreTopicList.
            var dic = new Dictionary<string, ExamStatisticByKnowledge>();
            foreach (var topic in score.ScoreTopicList)
            {
                // Null knowledge points are keyed as "", so they merge with topics whose point is
                // empty; the group's KnowledgePoint is taken from whichever topic opened it.
                string knowledgePoint = topic.KnowledgePoint ?? string.Empty;
                if (!dic.ContainsKey(knowledgePoint))
                {
                    var statistic = new ExamStatisticByKnowledge();
                    statistic.KnowledgePoint = topic.KnowledgePoint;
                    // A topic counts as correct only when its earned score equals its full score;
                    // a topic worth 0 that earned 0 also counts as correct.
                    statistic.CorrectNum = (topic.TopicScore == topic.ExamerTopicScore) ? 1 : 0;
                    statistic.CorrectScore = (topic.TopicScore == topic.ExamerTopicScore) ? topic.ExamerTopicScore : decimal.Zero;
                    statistic.TotalNum = 1;
                    // TotalScore sums full topic scores, earned or not, and TotalNum counts
                    // topics, so both are always at least the first topic's values.
                    statistic.TotalScore = topic.TopicScore;
                    dic.Add(knowledgePoint, statistic);
                }
                else
                {
                    var statistic = dic[knowledgePoint];
                    // For a point with topics scored 5 of 5 and 0 of 5, the entry ends with
                    // CorrectNum 1, CorrectScore 5, TotalNum 2 and TotalScore 10.
                    statistic.CorrectNum += (topic.TopicScore == topic.ExamerTopicScore) ? 1 : 0;
                    statistic.CorrectScore += (topic.TopicScore == topic.ExamerTopicScore) ? topic.ExamerTopicScore : decimal.Zero;
                    statistic.TotalNum += 1;
                    statistic.TotalScore += topic.TopicScore;
                    dic[knowledgePoint] = statistic;
                }
            }
            var list = new List<ExamStatisticByKnowledge>();
            // Every returned entry has TotalNum of at least 1, which the PDF export relies on when
            // it divides by it.
            list.AddRange(dic.Values);
            return list;
        }

        #region Client Export Report to PDF
        /// <summary>
        /// 导出考试报告到PDF
        /// </summary>
        /// <param name="pdfFileName">保存pdf文件的完整路径和文件名</param>
        /// <param name="pdfTitle">文件标题</param>
        /// <param name="fontPath">字体文件路径(完整路径)</param>
        /// <param name="titlePicPath">需要预览到pdf中的图片</param>
        /// <param name="curExaminee">当前考生信息</param>
        /// <param name="score">当前考试考生成绩</param>
        /// <param name="listKnowledge">当前考试的考试知识点统计</param>
        /// <returns></returns>
        public static bool ClientExportScoreToPDF(string pdfFileName, string pdfTitle, string fontPath, string titlePicPath, ExamScore score, Examinee curExaminee, List<ExamStatisticByKnowledge> listKnowledge)
        {
            // The Document is created before the guards, but nothing is written until a PdfWriter
            // is attached inside the try.
            Document doc = new Document(PageSize.A4);

            // A null score returns false before any file is opened.
            if (score == null) return false;

            // A zero TotalScore returns false because both score bars below divide by it.
            if (decimal.Zero == score.TotalScore)
                return false;

            try
            {
                // A missing font returns false before the output FileStream is opened, so no PDF
                // file is made.
                if (!FileHelper.FileIsExists(fontPath))
                    return false;
                //创建 PdfWriter 对象 第一个参数是 Document 实例，第二个参数为 Stream 实例
                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(pdfFileName, FileMode.Create));
                //打开 Document 文件 
                doc.Open();
                //中文字体,解决中文不能显示问题 STSONG.TTF
                //宋体，文件：simsunb.ttf  黑体 文件：simhei.ttf，楷体 文件：simkai.ttf

                BaseFont bfch = BaseFont.CreateFont(fontPath, "Identity-H", true);

                //设置字体大小
                Font songti = new Font(bfch, 10);
                // All fonts share one BaseFont from fontPath, loaded with Identity-H encoding and
                // embedded so Chinese text can show. The white font is used for white-on-black
                // headers and for the invisible spacer text.
                Font fontWhiteColor = new Font(bfch, 8, Font.NORMAL, BaseColor.WHITE);
                Font fontGreenColor = new Font(bfch, 8, Font.NORMAL, BaseColor.GREEN);
                Font fontBlackColor = new Font(bfch, 8, Font.NORMAL);

                //添加一个带一列的表格,显示图片 
                PdfPTable tableTitle = new PdfPTable(1);
                // The title table has one column, so the image cell and each later cell fill their
                // own row.
                PdfPCell cell00 = new PdfPCell();
                cell00.Colspan = 1;//当前列占用的单元格数(横向)
                cell00.Rowspan = 1;//当前列占用的单元格数(纵向)
                cell00.HorizontalAlignment = Element.ALIGN_CENTER;

                // Logo source order: the LogoImage bytes of DataBaseConfig.CurExamPaper; if
                // converting them throws, the file at titlePicPath; if there are no bytes,
                // titlePicPath directly. If none works, the image cell is never added and the
                // table starts with the title.
                if (DataBaseConfig.CurExamPaper != null && DataBaseConfig.CurExamPaper.LogoImage != null)
                {
                    try
                    {
                        //第一列
                        System.Drawing.Image objImage = FileHelper.BytesToImage(DataBaseConfig.CurExamPaper.LogoImage);
                        iTextSharp.text.Image image1 = iTextSharp.text.Image.GetInstance(objImage, BaseColor.WHITE);
                        cell00.BorderWidth = 0;
                        cell00.Image = image1;//单元格中显示图片
                        // The row height is three quarters of the image height, e.g. a
                        // 120-point-high image gets a 90-point row.
                        cell00.FixedHeight = image1.Height * 3 / 4;//设置图片高度 缩小显示25%左右
                        tableTitle.AddCell(cell00);//将单元格添加到表格

                        // The System.Drawing image is disposed once iTextSharp has built its own
                        // Image from it.
                        objImage.Dispose();
                    }
                    catch
                    {
                        //若转换图片文件存在问题，则可以考虑使用本地临时图片文件
                        if (FileHelper.FileIsExists(titlePicPath))
                        {
                            // The fallback repeats the same cell setup, so the layout is identical
                            // whichever source supplies the picture.
                            System.Drawing.Image objImage = System.Drawing.Image.FromFile(titlePicPath);
                            iTextSharp.text.Image image1 = iTextSharp.text.Image.GetInstance(objImage, BaseColor.WHITE);
                            cell00.BorderWidth = 0;
                            cell00.Image = image1;//单元格中显示图片
                            cell00.FixedHeight = image1.Height * 3 / 4;//设置图片高度 缩小显示25%左右
                            tableTitle.AddCell(cell00);//将单元格添加到表格

                            objImage.Dispose();
                        }
                    }
                }
                else
                {
                    if (FileHelper.FileIsExists(titlePicPath))
                    {
                        System.Drawing.Image objImage = System.Drawing.Image.FromFile(titlePicPath);
                        iTextSharp.text.Image image1 = iTextSharp.text.Image.GetInstance(objImage, BaseColor.WHITE);
                        cell00.BorderWidth = 0;
                        cell00.Image = image1;//单元格中显示图片
                        cell00.FixedHeight = image1.Height * 3 / 4;//设置图片高度 缩小显示25%左右
                        tableTitle.AddCell(cell00);//将单元格添加到表格

                        objImage.Dispose();
                    }
                }

                //第二列
                if (string.IsNullOrEmpty(pdfTitle))
                {
                    // An empty or null pdfTitle falls back to the examinee's name followed by
                    // "考试成绩报告".
                    pdfTitle = curExaminee.ExamineeName + "考试成绩报告";
                }
                PdfPCell cell01 = new PdfPCell(new Phrase(pdfTitle, songti));
                cell01.HorizontalAlignment = Element.ALIGN_CENTER;
                cell01.Colspan = 1;
                cell01.Rowspan = 2;
                cell01.PaddingTop = 8;
                cell01.BorderWidth = 0;
                cell01.BorderWidthLeft = 0;
                tableTitle.AddCell(cell01);

                //第三列
                PdfPCell cell02 = new PdfPCell(new Phrase("", songti));

                cell02.HorizontalAlignment = Element.ALIGN_CENTER;
                cell02.Colspan = 1;
                cell02.Rowspan = 2;
                cell02.PaddingTop = 8;
                cell02.BorderWidth = 0;
                cell02.BorderWidthLeft = 0;
                tableTitle.AddCell(cell02);

                //第三列
                PdfPCell cell03 = new PdfPCell(new Phrase(string.Format("", DataBaseConfig.CurExaminee.AreaCode), songti));

                cell03.HorizontalAlignment = Element.ALIGN_CENTER;
                cell03.Colspan = 1;
                cell03.Rowspan = 2;
                cell03.PaddingTop = 8;
                cell03.BorderWidth = 0;
                cell03.BorderWidthLeft = 0;
                tableTitle.AddCell(cell03);

                //把带1列表格加入到文档中去
                doc.Add(tableTitle);

                //加入空行
                Paragraph paragraph = new Paragraph("  ", fontWhiteColor);
                // The same white two-space paragraph with 10-point leading is reused throughout as
                // a blank-line spacer.
                paragraph.Leading = 10;
                doc.Add(paragraph);

                #region 标题内容(以添加表格方式添加)
                //添加一个带1列的表格,设置列宽
                PdfPTable tableExaminee = new PdfPTable(1);
                // A one-column table takes a single relative width, so 350 only sets that column's
                // share, which is the whole table.
                tableExaminee.SetWidths(new int[] { 350 });

                PdfPCell cell101 = new PdfPCell(new Phrase("考生详情", fontWhiteColor));
                cell101.BackgroundColor = BaseColor.BLACK;
                cell101.PaddingLeft = 5;
                tableExaminee.AddCell(cell101);

                // Examinee rows drop their top and bottom borders so they read as one boxed block;
                // the last row restores a bottom border to close it.
                PdfPCell cell102 = new PdfPCell(new Phrase("考生身份证号： " + curExaminee.ExamineeID, songti));
                cell102.PaddingTop = 5;
                cell102.PaddingBottom = 0;
                cell102.BorderWidthTop = 0;
                cell102.BorderWidthBottom = 0;
                tableExaminee.AddCell(cell102);

                PdfPCell cell103 = new PdfPCell(new Phrase("全名：" + curExaminee.ExamineeName, songti));
                cell103.BorderWidthTop = 0;
                cell103.BorderWidthBottom = 0;
                tableExaminee.AddCell(cell103);

                PdfPCell cell104 = new PdfPCell(new Phrase("电话：" + curExaminee.ExamineePhone, songti));
                cell104.BorderWidthTop = 0;
                cell104.BorderWidthBottom = 0;
                tableExaminee.AddCell(cell104);

                PdfPCell cell105 = new PdfPCell(new Phrase("地址：" + curExaminee.ExamineeAddress, songti));
                cell105.BorderWidthTop = 0;
                cell105.BorderWidthBottom = 0;
                tableExaminee.AddCell(cell105);

                PdfPCell cell106 = new PdfPCell(new Phrase("Email：" + curExaminee.ExamineeEmail, songti));
                cell106.BorderWidthTop = 0;
                cell106.BorderWidthBottom = 1;
                cell106.PaddingBottom = 5;
                tableExaminee.AddCell(cell106);

                //把带1列表格加入到文档中去
                doc.Add(tableExaminee);

                //加入空行
                doc.Add(paragraph);
                #endregion



                #region 考试基本情况内容

                //添加一个带1列的表格,设置列宽
                PdfPTable tableScore1 = new PdfPTable(1);
                tableScore1.SetWidths(new int[] { 350 });
                tableScore1.TotalWidth = 400;

                PdfPCell cell201 = new PdfPCell(new Phrase("考试情况", fontWhiteColor));
                cell201.HorizontalAlignment = Element.ALIGN_LEFT;
                cell201.BackgroundColor = BaseColor.BLACK;
                cell201.PaddingLeft = 5;
                tableScore1.AddCell(cell201);

                // Only the text before the first '|' of ExamSubject is shown, e.g. "Chemistry|Lab"
                // shows "Chemistry"; a null ExamSubject throws and the method returns false.
                PdfPCell cell202 = new PdfPCell(new Phrase(SystemConstant.KaoShiKeMu + "：" + score.ExamSubject.Split('|')[0], songti));
                cell202.PaddingTop = 5;
                cell202.PaddingBottom = 0;
                cell202.BorderWidthBottom = 0;
                tableScore1.AddCell(cell202);

                PdfPCell cell203 = new PdfPCell(new Phrase("科目编码：" + score.ExamSubjectCode, songti));
                cell203.BorderWidthTop = 0;
                cell203.BorderWidthBottom = 0;
                tableScore1.AddCell(cell203);

                // Only the date part of ExamDateTime is printed here; the server export also
                // prints hours and minutes.
                PdfPCell cell204 = new PdfPCell(new Phrase("考试日期：" + curExaminee.ExamDateTime.ToString("yyyy-MM-dd"), songti));
                cell204.BorderWidthTop = 0;
                cell204.BorderWidthBottom = 0;
                cell204.PaddingBottom = 5;
                tableScore1.AddCell(cell204);

                //把带1列表格加入到文档中去
                doc.Add(tableScore1);

                //添加一个带1列的表格,设置列宽
                PdfPTable tableScore2 = new PdfPTable(1);
                tableScore2.SetWidths(new int[] { 350 });
                tableScore2.TotalWidth = 400;

                PdfPCell cell301 = new PdfPCell(new Phrase(SystemConstant.ZongFen + "：" + score.TotalScore.ToString() + "    及格分数：" + score.PassedScore.ToString(), songti));
                cell301.PaddingTop = 0;
                cell301.PaddingBottom = 5;
                cell301.BorderWidthTop = 0;
                cell301.BorderWidthBottom = 0;
                tableScore2.AddCell(cell301);

                //把带1列表格加入到文档中去
                doc.Add(tableScore2);

                //加一个进度条表格(评判对与错的图形显示比例)
                PdfPTable tableScore3 = new PdfPTable(100);
                tableScore3.TotalWidth = 400;

                // The pass bar has 100 cells, one per percent. passedValue is the pass mark as a
                // percentage of TotalScore, truncated by the int cast, so PassedScore 60 of 90
                // gives 66 green cells and 34 white ones.
                int passedValue = (int)(100 * score.PassedScore / score.TotalScore);

                // Exactly 100 cells fill the 100-column table, so the bar is always one full row.
                for (int i = 0; i < 100; i++)
                {
                    if (i < passedValue)
                    {
                        PdfPCell cell302 = new PdfPCell(new Phrase(" ", fontGreenColor));
                        cell302.PaddingTop = 5;
                        cell302.BackgroundColor = BaseColor.GREEN;

                        tableScore3.AddCell(cell302);
                    }
                    else
                    {
                        PdfPCell cell303 = new PdfPCell(new Phrase(" ", fontWhiteColor));
                        cell303.PaddingTop = 5;
                        cell303.BackgroundColor = BaseColor.WHITE;
                        tableScore3.AddCell(cell303);
                    }
                }

                //把进度条表格加入到文档中去
                doc.Add(tableScore3);


                //添加一个带1列的表格,设置列宽
                PdfPTable tableScore4 = new PdfPTable(1);
                tableScore4.SetWidths(new int[] { 350 });
                tableScore4.TotalWidth = 400;

                // Pass means ExamerScore is at least PassedScore, the same test used to choose the
                // closing message below.
                string passText = score.ExamerScore >= score.PassedScore ? "合格" : "不合格";

                PdfPCell cell401 = new PdfPCell(new Phrase("你的分数：" + score.ExamerScore.ToString() + "    考试成绩：" + passText, songti));
                cell401.PaddingTop = 5;
                cell401.PaddingBottom = 5;
                cell401.BorderWidthTop = 0;
                cell401.BorderWidthBottom = 0;
                tableScore4.AddCell(cell401);

                //把带1列表格加入到文档中去
                doc.Add(tableScore4);

                //添加一个进度条表格(评判对与错的图形显示比例)
                //评分图形显示表格
                PdfPTable tableScore5 = new PdfPTable(100);
                tableScore5.TotalWidth = 400;

                // examerValue is not rounded, so cell i turns green while i is below it: 72.5
                // percent gives green cells 0 to 72, 73 in all, and a score above TotalScore
                // paints all 100.
                decimal examerValue = 100 * score.ExamerScore / score.TotalScore;

                for (int i = 0; i < 100; i++)
                {
                    if (i < examerValue)
                    {
                        PdfPCell cell402 = new PdfPCell(new Phrase(" ", fontGreenColor));
                        cell402.PaddingTop = 5;
                        cell402.BackgroundColor = BaseColor.GREEN;
                        tableScore5.AddCell(cell402);
                    }
                    else
                    {
                        PdfPCell cell403 = new PdfPCell(new Phrase(" ", fontWhiteColor));
                        cell403.PaddingTop = 5;
                        cell403.BackgroundColor = BaseColor.WHITE;
                        tableScore5.AddCell(cell403);
                    }
                }


                //把成绩显示表格加入到文档中去
                doc.Add(tableScore5);
                #endregion

                //加入空行
                doc.Add(paragraph);
                //加入空行
                doc.Add(paragraph);

                #region 知识点分析(以表格形式显示)

                // A null list skips the knowledge table entirely; an empty list still adds its
                // header row.
                if (listKnowledge != null)
                {
                    //添加一个带2列表格,设置列宽
                    PdfPTable tableKnowledge = new PdfPTable(2);
                    // The point name gets three quarters of the width and the rate one quarter.
                    tableKnowledge.SetWidths(new float[] { 3f, 1f });
                    tableKnowledge.TotalWidth = 400;

                    PdfPCell cell501 = new PdfPCell(new Phrase("知识点", fontWhiteColor));
                    cell501.BackgroundColor = BaseColor.BLACK;
                    cell501.PaddingLeft = 5;
                    tableKnowledge.AddCell(cell501);

                    PdfPCell cell502 = new PdfPCell(new Phrase("评分率", fontWhiteColor));
                    cell502.BackgroundColor = BaseColor.BLACK;
                    cell502.PaddingLeft = 5;
                    tableKnowledge.AddCell(cell502);

                    for (int i = 0; i < listKnowledge.Count; i++)
                    {
                        var item = listKnowledge[i];

                        // Entries with no knowledge point, including the merged null and empty
                        // group, show "未设置知识点信息".
                        string strKnowledgePoint = string.IsNullOrEmpty(item.KnowledgePoint) ? "未设置知识点信息" : item.KnowledgePoint;
                        PdfPCell cell50301 = new PdfPCell(new Phrase(strKnowledgePoint, songti));
                        cell50301.PaddingTop = 5;
                        cell50301.PaddingBottom = 5;
                        cell50301.BorderWidthBottom = 0;
                        cell50301.PaddingLeft = 5;
                        // Only the last row gets a bottom border, closing the table, because every
                        // other row has its bottom border set to 0.
                        if (i == listKnowledge.Count - 1)
                            cell50301.BorderWidthBottom = 1;
                        tableKnowledge.AddCell(cell50301);

                        // The rate is the share of correct topics, not of points: CorrectNum 1 of
                        // TotalNum 3 gives 33.33%. A TotalNum of 0 would throw and make the method
                        // return false.
                        var value = Convert.ToDecimal(item.CorrectNum) / Convert.ToDecimal(item.TotalNum) * 100;

                        PdfPCell cell50501 = new PdfPCell(new Phrase(Math.Round(value, 2) + "%", songti));
                        cell50501.PaddingTop = 5;
                        cell50501.PaddingBottom = 5;
                        cell50501.BorderWidthBottom = 0;
                        cell50501.PaddingLeft = 5;
                        if (i == listKnowledge.Count - 1)
                            cell50501.BorderWidthBottom = 1;

                        tableKnowledge.AddCell(cell50501);

                    }
                    //把知识点表格加入到文档中去
                    doc.Add(tableKnowledge);
                }
                #endregion

                //加入空行
                doc.Add(paragraph);

                // The same pass test as the verdict line above picks which closing message is
                // added.
                if (score.ExamerScore >= score.PassedScore)
                {
                    //加入空行
                    doc.Add(paragraph);

                    #region 考试完成信息(添加一个表格显示,合格情况)
                    PdfPTable tableyes = new PdfPTable(1);
                    tableyes.SetWidths(new int[] { 350 });

                    // The pass message uses the full ExamSubject, including any text after '|'.
                    string strInfo = string.Format("恭喜，你通过了 [{0}]!", score.ExamSubject);
                    PdfPCell cell601 = new PdfPCell(new Phrase(strInfo, songti));
                    cell601.BorderColor = BaseColor.WHITE;
                    cell601.PaddingTop = 5;
                    cell601.PaddingBottom = 0;
                    cell601.BorderWidthTop = 0;
                    cell601.BorderWidthBottom = 0;
                    tableyes.AddCell(cell601);

                    doc.Add(tableyes);

                    //加入空行
                    doc.Add(paragraph);
                    #endregion
                }
                else
                {
                    //加入空行
                    doc.Add(paragraph);

                    #region 考试完成信息(添加一个表格显示,不合格情况)
                    PdfPTable tableno = new PdfPTable(1);
                    tableno.SetWidths(new int[] { 350 });

                    // The subject appears twice in this message through the repeated {0}
                    // placeholder.
                    string strInfo = string.Format("不幸的是，你没有通过 [{0}]. 请检查 [{0}] 主题要求，下次再见.", score.ExamSubject);

                    PdfPCell cell701 = new PdfPCell(new Phrase(strInfo, songti));
                    cell701.BorderColor = BaseColor.WHITE;
                    cell701.PaddingTop = 5;
                    cell701.PaddingBottom = 0;
                    cell701.BorderWidthBottom = 0;
                    tableno.AddCell(cell701);

                    doc.Add(tableno);
                    #endregion
                }

                // Closing the document finishes the PDF; true is returned only after every step
                // has run.
                if (doc.IsOpen())
                    doc.Close();

                return true;
            }
            catch (Exception)
            {
                // Any exception inside the try, such as a failed file open, a bad font or a null
                // field, closes the document if it was opened and returns false instead of
                // throwing.
                if (doc.IsOpen())
                    doc.Close();

                return false;
            }
        }
        #endregion


        #region Server Export Report to PDF
        /// <summary>
        /// 导出考试报告到PDF
        /// </summary>
        /// <param name="pdfFileName">保存pdf文件的完整路径和文件名</param>
        /// <param name="pdfTitle">文件标题</param>
        /// <param name="fontPath">字体文件路径(完整路径)</param>
        /// <param name="titlePicPath">需要预览到pdf中的图片</param>
        /// <param name="curExaminee">当前考生信息</param>
        /// <param name="score">当前考试考生成绩</param>
        /// <param name="listKnowledge">当前考试的考试知识点统计</param>
        /// <returns></returns>
        public static bool ServerExportScoreToPDF(string pdfFileName, string pdfTitle, string fontPath, string titlePicPath, ExamScore score, Examinee curExaminee, List<ExamStatisticByKnowledge> listKnowledge, ExamPaper objExamPaper)
        {
            // Same layout as ClientExportScoreToPDF, but the logo, subject, subject code, total
            // and pass mark come from objExamPaper instead of DataBaseConfig.CurExamPaper and
            // score, and the exam time shows hours and minutes.
            Document doc = new Document(PageSize.A4);

            if (score == null) return false;

            // This guard checks score.TotalScore, while the pass bar below divides by
            // objExamPaper.TotalScore; a zero there throws DivideByZeroException, which the catch
            // turns into false.
            if (decimal.Zero == score.TotalScore)
                return false;

            try
            {
                if (!FileHelper.FileIsExists(fontPath))
                    return false;
                //创建 PdfWriter 对象 第一个参数是 Document 实例，第二个参数为 Stream 实例
                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(pdfFileName, FileMode.Create));
                //打开 Document 文件 
                doc.Open();
                //中文字体,解决中文不能显示问题 STSONG.TTF
                //宋体，文件：simsunb.ttf  黑体 文件：simhei.ttf，楷体 文件：simkai.ttf

                BaseFont bfch = BaseFont.CreateFont(fontPath, "Identity-H", true);

                //设置字体大小
                Font songti = new Font(bfch, 10);
                Font fontWhiteColor = new Font(bfch, 8, Font.NORMAL, BaseColor.WHITE);
                Font fontGreenColor = new Font(bfch, 8, Font.NORMAL, BaseColor.GREEN);
                Font fontBlackColor = new Font(bfch, 8, Font.NORMAL);

                //添加一个带一列的表格,显示图片 
                PdfPTable tableTitle = new PdfPTable(1);
                PdfPCell cell00 = new PdfPCell();
                cell00.Colspan = 1;//当前列占用的单元格数(横向)
                cell00.Rowspan = 1;//当前列占用的单元格数(纵向)
                cell00.HorizontalAlignment = Element.ALIGN_CENTER;

                // A null objExamPaper skips the logo bytes and tries titlePicPath, but
                // objExamPaper is read again for the area cell, so a null paper ends in the catch
                // and a false return.
                if (objExamPaper != null && objExamPaper.LogoImage != null)
                {
                    try
                    {
                        //第一列
                        System.Drawing.Image objImage = FileHelper.BytesToImage(objExamPaper.LogoImage);
                        iTextSharp.text.Image image1 = iTextSharp.text.Image.GetInstance(objImage, BaseColor.WHITE);
                        cell00.BorderWidth = 0;
                        cell00.Image = image1;//单元格中显示图片
                        cell00.FixedHeight = image1.Height * 3 / 4;//设置图片高度 缩小显示25%左右
                        tableTitle.AddCell(cell00);//将单元格添加到表格

                        objImage.Dispose();
                    }
                    catch
                    {
                        //若转换图片文件存在问题，则可以考虑使用本地临时图片文件
                        if (FileHelper.FileIsExists(titlePicPath))
                        {
                            System.Drawing.Image objImage = System.Drawing.Image.FromFile(titlePicPath);
                            iTextSharp.text.Image image1 = iTextSharp.text.Image.GetInstance(objImage, BaseColor.WHITE);
                            cell00.BorderWidth = 0;
                            cell00.Image = image1;//单元格中显示图片
                            cell00.FixedHeight = image1.Height * 3 / 4;//设置图片高度 缩小显示25%左右
                            tableTitle.AddCell(cell00);//将单元格添加到表格

                            objImage.Dispose();
                        }
                    }
                }
                else
                {
                    if (FileHelper.FileIsExists(titlePicPath))
                    {
                        System.Drawing.Image objImage = System.Drawing.Image.FromFile(titlePicPath);
                        iTextSharp.text.Image image1 = iTextSharp.text.Image.GetInstance(objImage, BaseColor.WHITE);
                        cell00.BorderWidth = 0;
                        cell00.Image = image1;//单元格中显示图片
                        cell00.FixedHeight = image1.Height * 3 / 4;//设置图片高度 缩小显示25%左右
                        tableTitle.AddCell(cell00);//将单元格添加到表格

                        objImage.Dispose();
                    }
                }

                //第二列
                if (string.IsNullOrEmpty(pdfTitle))
                {
                    pdfTitle = curExaminee.ExamineeName + "考试成绩报告";
                }
                PdfPCell cell01 = new PdfPCell(new Phrase(pdfTitle, songti));
                cell01.HorizontalAlignment = Element.ALIGN_CENTER;
                cell01.Colspan = 1;
                cell01.Rowspan = 2;
                cell01.PaddingTop = 8;
                cell01.BorderWidth = 0;
                cell01.BorderWidthLeft = 0;
                tableTitle.AddCell(cell01);

                //第三列
                PdfPCell cell02 = new PdfPCell(new Phrase("", songti));

                cell02.HorizontalAlignment = Element.ALIGN_CENTER;
                cell02.Colspan = 1;
                cell02.Rowspan = 2;
                cell02.PaddingTop = 8;
                cell02.BorderWidth = 0;
                cell02.BorderWidthLeft = 0;
                tableTitle.AddCell(cell02);

                //第三列
                PdfPCell cell03 = new PdfPCell(new Phrase(string.Format("", objExamPaper.ExamAreaID), songti));
                cell03.HorizontalAlignment = Element.ALIGN_CENTER;
                cell03.Colspan = 1;
                cell03.Rowspan = 2;
                cell03.PaddingTop = 8;
                cell03.BorderWidth = 0;
                cell03.BorderWidthLeft = 0;
                tableTitle.AddCell(cell03);

                //把带1列表格加入到文档中去
                doc.Add(tableTitle);

                //加入空行
                Paragraph paragraph = new Paragraph("  ", fontWhiteColor);
                paragraph.Leading = 10;
                doc.Add(paragraph);

                #region 标题内容(以添加表格方式添加)
                //添加一个带1列的表格,设置列宽
                PdfPTable tableExaminee = new PdfPTable(1);
                tableExaminee.SetWidths(new int[] { 350 });

                PdfPCell cell101 = new PdfPCell(new Phrase("考生详情", fontWhiteColor));
                cell101.BackgroundColor = BaseColor.BLACK;
                cell101.PaddingLeft = 5;
                tableExaminee.AddCell(cell101);

                PdfPCell cell102 = new PdfPCell(new Phrase("考生身份证号： " + curExaminee.ExamineeID, songti));
                cell102.PaddingTop = 5;
                cell102.PaddingBottom = 0;
                cell102.BorderWidthTop = 0;
                cell102.BorderWidthBottom = 0;
                tableExaminee.AddCell(cell102);

                PdfPCell cell103 = new PdfPCell(new Phrase("全名：" + curExaminee.ExamineeName, songti));
                cell103.BorderWidthTop = 0;
                cell103.BorderWidthBottom = 0;
                tableExaminee.AddCell(cell103);

                PdfPCell cell104 = new PdfPCell(new Phrase("电话：" + curExaminee.ExamineePhone, songti));
                cell104.BorderWidthTop = 0;
                cell104.BorderWidthBottom = 0;
                tableExaminee.AddCell(cell104);

                PdfPCell cell105 = new PdfPCell(new Phrase("地址：" + curExaminee.ExamineeAddress, songti));
                cell105.BorderWidthTop = 0;
                cell105.BorderWidthBottom = 0;
                tableExaminee.AddCell(cell105);

                PdfPCell cell106 = new PdfPCell(new Phrase("Email：" + curExaminee.ExamineeEmail, songti));
                cell106.BorderWidthTop = 0;
                cell106.BorderWidthBottom = 1;
                cell106.PaddingBottom = 5;
                tableExaminee.AddCell(cell106);

                //把带1列表格加入到文档中去
                doc.Add(tableExaminee);

                //加入空行
                doc.Add(paragraph);
                #endregion

                #region 考试基本情况内容

                //添加一个带1列的表格,设置列宽
                PdfPTable tableScore1 = new PdfPTable(1);
                tableScore1.SetWidths(new int[] { 350 });
                tableScore1.TotalWidth = 400;

                PdfPCell cell201 = new PdfPCell(new Phrase("考试情况", fontWhiteColor));
                cell201.HorizontalAlignment = Element.ALIGN_LEFT;
                cell201.BackgroundColor = BaseColor.BLACK;
                cell201.PaddingLeft = 5;
                tableScore1.AddCell(cell201);

                // The subject row and the code row come from objExamPaper, while the closing
                // message below uses score.ExamSubject.
                PdfPCell cell202 = new PdfPCell(new Phrase(SystemConstant.KaoShiKeMu + "：" + objExamPaper.ExamSubject.Split('|')[0], songti));
                cell202.PaddingTop = 5;
                cell202.PaddingBottom = 0;
                cell202.BorderWidthBottom = 0;
                tableScore1.AddCell(cell202);

                PdfPCell cell203 = new PdfPCell(new Phrase("科目编码：" + objExamPaper.ExamSubjectCode, songti));
                cell203.BorderWidthTop = 0;
                cell203.BorderWidthBottom = 0;
                tableScore1.AddCell(cell203);

                // Date and time are printed as yyyy-MM-dd HH:mm under the
                // SystemConstant.KaoShiShiJian label.
                PdfPCell cell204 = new PdfPCell(new Phrase(SystemConstant.KaoShiShiJian + "：" + curExaminee.ExamDateTime.ToString("yyyy-MM-dd HH:mm"), songti));
                cell204.BorderWidthTop = 0;
                cell204.BorderWidthBottom = 0;
                cell204.PaddingBottom = 5;
                tableScore1.AddCell(cell204);

                //把带1列表格加入到文档中去
                doc.Add(tableScore1);

                //添加一个带1列的表格,设置列宽
                PdfPTable tableScore2 = new PdfPTable(1);
                tableScore2.SetWidths(new int[] { 350 });
                tableScore2.TotalWidth = 400;

                // The printed total and pass mark come from objExamPaper, not from the score
                // record.
                PdfPCell cell301 = new PdfPCell(new Phrase(SystemConstant.ZongFen + "：" + objExamPaper.TotalScore.ToString() + "    及格分数：" + objExamPaper.PassedScore.ToString(), songti));
                cell301.PaddingTop = 0;
                cell301.PaddingBottom = 5;
                cell301.BorderWidthTop = 0;
                cell301.BorderWidthBottom = 0;
                tableScore2.AddCell(cell301);

                //把带1列表格加入到文档中去
                doc.Add(tableScore2);


                //加一个进度条表格(评判对与错的图形显示比例)
                PdfPTable tableScore3 = new PdfPTable(100);
                tableScore3.TotalWidth = 400;

                // The pass bar uses objExamPaper's pass mark and total, truncated to a whole
                // percent as in the client export.
                int passedValue = (int)(100 * objExamPaper.PassedScore / objExamPaper.TotalScore);

                for (int i = 0; i < 100; i++)
                {
                    if (i < passedValue)
                    {
                        PdfPCell cell302 = new PdfPCell(new Phrase(" ", fontGreenColor));
                        cell302.PaddingTop = 5;
                        cell302.BackgroundColor = BaseColor.GREEN;

                        tableScore3.AddCell(cell302);
                    }
                    else
                    {
                        PdfPCell cell303 = new PdfPCell(new Phrase(" ", fontWhiteColor));
                        cell303.PaddingTop = 5;
                        cell303.BackgroundColor = BaseColor.WHITE;
                        tableScore3.AddCell(cell303);
                    }
                }

                //把进度条表格加入到文档中去
                doc.Add(tableScore3);


                //添加一个带1列的表格,设置列宽
                PdfPTable tableScore4 = new PdfPTable(1);
                tableScore4.SetWidths(new int[] { 350 });
                tableScore4.TotalWidth = 400;

                // The verdict uses score.PassedScore, while the printed pass mark and the pass bar
                // use objExamPaper.PassedScore.
                string passText = score.ExamerScore >= score.PassedScore ? "合格" : "不合格";

                PdfPCell cell401 = new PdfPCell(new Phrase("你的成绩：" + score.ExamerScore.ToString() + "    考试成绩：" + passText, songti));
                cell401.PaddingTop = 5;
                cell401.PaddingBottom = 5;
                cell401.BorderWidthTop = 0;
                cell401.BorderWidthBottom = 0;
                tableScore4.AddCell(cell401);

                //把带1列表格加入到文档中去
                doc.Add(tableScore4);

                //添加一个进度条表格(评判对与错的图形显示比例)
                //评分图形显示表格
                PdfPTable tableScore5 = new PdfPTable(100);
                tableScore5.TotalWidth = 400;

                // The score bar divides by score.TotalScore, which the guard at the start has
                // already checked for zero.
                decimal examerValue = 100 * score.ExamerScore / score.TotalScore;

                for (int i = 0; i < 100; i++)
                {
                    if (i < examerValue)
                    {
                        PdfPCell cell402 = new PdfPCell(new Phrase(" ", fontGreenColor));
                        cell402.PaddingTop = 5;
                        cell402.BackgroundColor = BaseColor.GREEN;
                        tableScore5.AddCell(cell402);
                    }
                    else
                    {
                        PdfPCell cell403 = new PdfPCell(new Phrase(" ", fontWhiteColor));
                        cell403.PaddingTop = 5;
                        cell403.BackgroundColor = BaseColor.WHITE;
                        tableScore5.AddCell(cell403);
                    }
                }


                //把成绩显示表格加入到文档中去
                doc.Add(tableScore5);
                #endregion

                #region 知识点分析(以表格形式显示)
                //加入空行
                doc.Add(paragraph);
                //加入空行
                doc.Add(paragraph);

                // The knowledge table is built exactly as in the client export, with the same null
                // and last-row rules.
                if (listKnowledge != null)
                {
                    //添加一个带2列表格,设置列宽
                    PdfPTable tableKnowledge = new PdfPTable(2);
                    tableKnowledge.SetWidths(new float[] { 3f, 1f });
                    tableKnowledge.TotalWidth = 400;

                    PdfPCell cell501 = new PdfPCell(new Phrase("知识点", fontWhiteColor));
                    cell501.BackgroundColor = BaseColor.BLACK;
                    cell501.PaddingLeft = 5;
                    tableKnowledge.AddCell(cell501);

                    PdfPCell cell502 = new PdfPCell(new Phrase("评分率", fontWhiteColor));
                    cell502.BackgroundColor = BaseColor.BLACK;
                    cell502.PaddingLeft = 5;
                    tableKnowledge.AddCell(cell502);

                    for (int i = 0; i < listKnowledge.Count; i++)
                    {
                        var item = listKnowledge[i];

                        string strKnowledgePoint = string.IsNullOrEmpty(item.KnowledgePoint) ? "未设置知识点信息" : item.KnowledgePoint;
                        PdfPCell cell50301 = new PdfPCell(new Phrase(strKnowledgePoint, songti));
                        cell50301.PaddingTop = 5;
                        cell50301.PaddingBottom = 5;
                        cell50301.BorderWidthBottom = 0;
                        cell50301.PaddingLeft = 5;
                        if (i == listKnowledge.Count - 1)
                            cell50301.BorderWidthBottom = 1;
                        tableKnowledge.AddCell(cell50301);

                        // Same correct-topic rate as the client export, rounded to two decimals.
                        var value = Convert.ToDecimal(item.CorrectNum) / Convert.ToDecimal(item.TotalNum) * 100;

                        PdfPCell cell50501 = new PdfPCell(new Phrase(Math.Round(value, 2) + "%", songti));
                        cell50501.PaddingTop = 5;
                        cell50501.PaddingBottom = 5;
                        cell50501.BorderWidthBottom = 0;
                        cell50501.PaddingLeft = 5;
                        if (i == listKnowledge.Count - 1)
                            cell50501.BorderWidthBottom = 1;

                        tableKnowledge.AddCell(cell50501);

                    }
                    //把知识点表格加入到文档中去
                    doc.Add(tableKnowledge);
                }
                #endregion

                //加入空行
                doc.Add(paragraph);

                if (score.ExamerScore >= score.PassedScore)
                {
                    //加入空行
                    doc.Add(paragraph);

                    #region 考试完成信息(添加一个表格显示,合格情况)
                    PdfPTable tableyes = new PdfPTable(1);
                    tableyes.SetWidths(new int[] { 350 });
                    // The pass message shows only the text before the first '|' of
                    // score.ExamSubject; the certificate wording is fixed text.
                    string strInfo = string.Format("恭喜您通过[{0}]课程的考试！您的电子件证书将于5个工作日发到您注册的邮箱，纸质证书将于10个工作日邮寄到您注册的地址，请注意查收！", score.ExamSubject.Split('|')[0]);
                    PdfPCell cell601 = new PdfPCell(new Phrase(strInfo, songti));
                    cell601.BorderColor = BaseColor.WHITE;
                    cell601.PaddingTop = 5;
                    cell601.PaddingBottom = 0;
                    cell601.BorderWidthTop = 0;
                    cell601.BorderWidthBottom = 0;
                    tableyes.AddCell(cell601);

                    doc.Add(tableyes);

                    //加入空行
                    doc.Add(paragraph);
                    #endregion
                }
                else
                {
                    //加入空行
                    doc.Add(paragraph);

                    #region 考试完成信息(添加一个表格显示,不合格情况)
                    PdfPTable tableno = new PdfPTable(1);
                    tableno.SetWidths(new int[] { 350 });
                    // The fail message also trims ExamSubject at the first '|', unlike the client
                    // export's fail text.
                    string strInfo = string.Format("遗憾的是，您没有通过[{0}]的考试，请参照考试大纲的内容进行复习，再接再厉。", score.ExamSubject.Split('|')[0]);
                    PdfPCell cell701 = new PdfPCell(new Phrase(strInfo, songti));
                    cell701.BorderColor = BaseColor.WHITE;
                    cell701.PaddingTop = 5;
                    cell701.PaddingBottom = 0;
                    cell701.BorderWidthBottom = 0;
                    tableno.AddCell(cell701);

                    doc.Add(tableno);
                    #endregion
                }

                // As in the client export, the document is closed before true is returned.
                if (doc.IsOpen())
                    doc.Close();

                return true;
            }
            catch (Exception)
            {
                // Any failure, including a null objExamPaper or a zero pass-bar total, closes the
                // document if it is open and returns false.
                if (doc.IsOpen())
                    doc.Close();

                return false;
            }
        }
        #endregion
    }
}
