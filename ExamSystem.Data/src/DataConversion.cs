/*
 * Moves data between a remote exam server, reached through one shared DataCom client, and the
 * local exam state held in DataBaseConfig. InitDate must run first: it creates that client from
 * the configured IP and Port and stores the candidate's certificate ID and point ID, which later
 * calls reuse. GetCommand61AndExaminee logs in and turns today's unfinished registrations into a
 * Command61 and a current Examinee. GetExamTemp fetches saved options and a paper payload,
 * decrypts the payload through GetMsg when encryption is on, and builds an ExamTemp whose papers
 * are assembled in one of three ways. The remaining methods forward answers, whole-paper uploads,
 * code runs, Create/Remove/Restart calls and login or verification checks to the server, logging
 * each request and result.
 */
using static ExamSystem.Controler.SystemConfig;
using ExamSystem.Data.Entity;
using ExamSystem.Entity.CommandClass;
using ExamSystem.Entity.ExamClass;
using ExamSystem.Entity.ExamManage;
using ExamSystem.Helper;
using ExamSystem.Helper.Constant;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ExamSystem.Data
{
    /// <summary>
    /// 数据转换类
    /// </summary>
    public class DataConversion
    {
        /// <summary>
        /// Candidate certificate ID. InitDate sets it, and Login and DistributionOption send it. It
        /// is empty until InitDate runs.
        /// </summary>
        private static String userIdCertificates = String.Empty;
        /// <summary>
        /// Exam point ID. InitDate sets it, with "CN002" as the default, and Login receives it.
        /// </summary>
        private static string pointID = String.Empty;
        /// <summary>
        /// Shared server client. It stays null until InitDate runs, so any method here that calls
        /// Api throws NullReferenceException if it runs before initialisation.
        /// </summary>
        private static DataCom Api = null;

        /// <summary>
        /// 返回明文
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string GetMsg(string msg)
        {

            // With encryption enabled, the payload is AES-decrypted with a fixed key and IV. If
            // decryption throws, the exception is swallowed and msg keeps the text it arrived
            // with.
            if (ObjectSystemConfigEntity.IsEncryp)
            {
                //解密数据
                try
                {
                    msg = EncrypHelper.AesDecrypt(msg, "YOUR_AES_KEY_16B", "YOUR_AES_IV_16BY");
                }
                catch (Exception eInfo)
                {
                }
            }
            // The empty check comes after decryption. Both an empty input and an empty decrypted
            // result end here with the NeiRongBuNengWeiKong exception, so callers never get an
            // empty string back.
            if(String.IsNullOrEmpty(msg))
            {
                throw new Exception(SystemConstant.NeiRongBuNengWeiKong);
            }
            return msg;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="UserIdCertificates"></param>
        /// <param name="PointID"></param>
        public static void InitDate(String UserIdCertificates, String PointID = "CN002")
        {
            // Each call builds a new DataCom and replaces the previous one. Calling InitDate again
            // therefore points every later call at the IP and Port configured at that moment.
            Api = new DataCom();
            // The base address is the configured IP and Port joined by a colon, in "host:port"
            // form. Any scheme prefix comes from the IP setting itself.
            Api.SetUrl(ObjectSystemConfigEntity.IP + ":" + ObjectSystemConfigEntity.Port);
            userIdCertificates = UserIdCertificates;
            pointID = PointID;
        }


        /// <summary>
        /// 获取报名信息
        /// </summary>
        public static void GetCommand61AndExaminee()
        {
            SaveLog.WriteLog("获取报名信息]userIdCertificates:" + userIdCertificates
                + ",pointID:" + pointID);

            // Login uses the certificate ID and point ID that InitDate stored. Its Success text
            // lists finished exams and its Data holds the registrations.
            Base _base = Api.Login(userIdCertificates, pointID);

            // IDs of exams the server reports as already completed. The list stays empty when
            // Success is null or empty, so no registration is filtered out on that ground.
            List<String> CompleteExaminationIDs = new List<string>();

            // When login fails, the method returns without touching DataBaseConfig. Whatever
            // Command61 and CurExaminee were set earlier remain in place.
            if (_base.Status == false)
            {
            }
            else
            {
                if (!String.IsNullOrEmpty(_base.Success))
                {
                    // Success is a comma-separated list: "12,15" becomes ["12","15"]. Each entry
                    // is compared as text against exam.ID.ToString() below, so an entry with
                    // surrounding spaces would not match.
                    CompleteExaminationIDs = _base.Success.Split(',').ToList();
                }


                // GetMsg decrypts when configured and throws on an empty payload. An empty Data
                // therefore aborts this method with an exception instead of returning quietly.
                String examsJson = GetMsg(_base.Data);
                if (ObjectSystemConfigEntity.IsDebug)
                {
                    SaveLog.WriteLog("报名信息]:" + examsJson);
                }
                // The decrypted text is expected to be a JSON array of Examination records, one
                // per registration.
                List<Examination> exams = JsonConvert.DeserializeObject<List<Examination>>(examsJson);

                List<Command61PaperInfo> paperInfos = new List<Command61PaperInfo>();
                // Holds the last registration that passes both filters. Its user fields feed
                // Command61 and Examinee, so with several exams today the last one in server order
                // supplies the candidate details.
                Examination examination = null;
                #region 61报文
                // Captured once before the loop, so every registration is compared against the
                // same calendar day even if the loop crosses midnight.
                DateTime dt = DateTime.Now;//获取当前考试时间
                for (int i = 0; i < exams.Count; i++)
                {
                    Examination exam = exams[i];

                    // Registrations whose ID appears in the completed list are dropped before any
                    // date parsing.
                    if(CompleteExaminationIDs.Contains(exam.ID.ToString()))
                    {
                        continue;
                    }

                    // ExamAppionDate must be in yyyy-MM-dd form and ExamAppionTime in HH:mm:ss
                    // form. Otherwise ParseExact throws and the whole method stops before any
                    // state is published.
                    String allCallDate = exam.ExamAppionDate + " " + exam.ExamAppionTime;  //获取呼考时间
                    DateTime dateTime = GetDateTime(allCallDate, "yyyy-MM-dd HH:mm:ss");

                    // Comparing the yyyyMMdd renderings keeps only exams called for today's
                    // calendar date, whatever the time of day.
                    if (dateTime.ToString("yyyyMMdd") != dt.ToString("yyyyMMdd"))
                    {
                        continue;
                    }

                    // Each surviving registration becomes one paper entry. ExamPaperName and
                    // ExamSubject both take SubjectName, ExamAreaID and PointID both take the
                    // exam's PointID, and ExamTempID is the registration ID.
                    Command61PaperInfo paperInfo = new Command61PaperInfo();//科目信息
                    paperInfo.ExamPaperName = exam.SubjectName;
                    paperInfo.ExamSubject = exam.SubjectName;
                    paperInfo.ExamSubjectCode = exam.SubjectCode;
                    paperInfo.ExamAreaID = exam.PointID.ToString();
                    paperInfo.ExamTempID = exam.ID.ToString();
                    paperInfo.ExamSubjectID = exam.SubjectID.ToString();
                    paperInfo.ExamTypeID = exam.ExamTypeID.ToString();
                    paperInfo.PointID = exam.PointID.ToString();
                    // ExamDate is re-rendered from the parsed value, so it has the same layout as
                    // the combined input.
                    paperInfo.ExamDate = dateTime.ToString("yyyy-MM-dd HH:mm:ss");
                    paperInfo.ForceFID = exam.ForceFID;
                
                    paperInfos.Add(paperInfo);
                    examination = exam;
                }
                #endregion

                

                // No registration survived the filters, either because none is for today or
                // because all are completed. The method returns and DataBaseConfig keeps its
                // earlier values.
                if (examination == null)
                {
                    return;
                }
                // The command carries the stored certificate ID and the UserID of the last kept
                // registration, plus every kept paper entry. Both the logged-on and registered
                // flags are set to true.
                Command61 _Command61 = new Command61//61指令
                {
                    ExamAddress = "",
                    ExamineeID = userIdCertificates,
                    ExamineeName = "",
                    ExamineeSchool = "",
                    ID = examination.UserID.ToString(),
                    IsLoggedOnServer = true,
                    IsRegeditOnServer = true,
                    PaperInfos = paperInfos
                };
                // Published into the shared DataBaseConfig state, where the rest of the program
                // reads the current command.
                DataBaseConfig.Command61 = _Command61;

                // Name, certificate ID and address come from the last kept registration. Fields
                // the server does not supply get fixed values: PayResult "1", IsMakeUp, IsFinExam
                // and FreeTimes "0", and the contact fields empty. ExamDateTime is the moment of
                // building, not the scheduled call time.
                Examinee _Examinee = new Examinee()
                {
                    ID = examination.UserID.ToString(),
                    ExamDateTime = DateTime.Now,
                    PayResult = "1",
                    DiscountNo = "",
                    IsMakeUp = "0",
                    IsFinExam = "0",
                    ExamineeName = examination.UserTrueName,
                    ExamineeID = examination.UserIdCertificates,
                    IsPickExam = true,
                    ExamineeAddress = examination.PointName,
                    ExamineeEmail = "",
                    FirstName = examination.FirstName,
                    LastName = examination.LastName,
                    FreeTimes = "0",
                    ZipCode = "",
                    AreaCode = "",
                    ExamineeUnit = "",
                    ExamineePhone = ""
                };
                // Published as the current examinee, paired with the Command61 stored above.
                DataBaseConfig.CurExaminee = _Examinee;
            }
        }



        /// <summary>
        /// 获取模拟考试规则
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="PointID"></param>
        /// <returns></returns>
        public static ExamTemp GetExamTemp(String ID, String PointID = "CN002", String ExamSubjectID = "1", String ExamTypeID = "1")
        {
            // Python attachments are written under the File folder of the application base
            // directory. The folder is created before any question is processed.
            String fileUrl = AppDomain.CurrentDomain.BaseDirectory + "File\\";
            FileHelper.CreateDirectory(fileUrl);

            if (ObjectSystemConfigEntity.IsDebug)
            {
                SaveLog.WriteLog("获取规则]试题ID:" + ID + ",考点:" + PointID
                    + ",ExamSubjectID:" + ExamSubjectID + ",ExamTypeID:" + ExamTypeID);
            }
            // The distribution result is fetched first. Its Status decides whether saved Options
            // exist, and its StartTime, checked at the very end, decides whether a current paper
            // is set.
            Base _base = Api.GetDistribution(ID);

            if (ObjectSystemConfigEntity.IsDebug)
            {
                SaveLog.WriteLog("规则结果]" + JsonConvert.SerializeObject(_base));
            }

            String optionsJson = string.Empty;
            List<Option> Options = new List<Option>();
            // When Status is false, Options stays empty and optionsJson stays empty. That steers
            // the build into one of the first two branches below.
            if (_base.Status)
            {
                // The List payload is kept as raw text in optionsJson and also parsed into Option
                // records, each pairing a QuestionID with a Choice.
                optionsJson = _base.List.ToString();
                Options = JsonConvert.DeserializeObject<List<Option>>(optionsJson);
            }

            ExamTemp examTemp = null;
            #region 获取模拟考试试题
            if (ObjectSystemConfigEntity.IsDebug)
            {
                SaveLog.WriteLog("获取试题]试题ID:" + ID + ",考点:" + PointID
                    + ",ExamSubjectID:" + ExamSubjectID + ",ExamTypeID:" + ExamTypeID);
            }
            // The paper request carries the exam ID, point, subject and type. Its Data holds the
            // encrypted paper payload.
            Base pagerBase = Api.GetPager(ID, PointID
                , ExamSubjectID, ExamTypeID
                );

            if (ObjectSystemConfigEntity.IsDebug)
            {
                SaveLog.WriteLog("结果]" + JsonConvert.SerializeObject(pagerBase));
            }
            // A refused paper request returns null before CurExamTemp is touched, so callers must
            // handle a null ExamTemp.
            if (!pagerBase.Status)
            {
                return examTemp;
            }
            // Decrypts the paper payload when encryption is on. An empty result throws from
            // GetMsg.
            String miStr = GetMsg(pagerBase.Data);
            if (ObjectSystemConfigEntity.IsDebug)
            {
                SaveLog.WriteLog("解密]:" + miStr);
            }
            // The decrypted object must contain ExamType, Pager and Subject keys. A missing key
            // makes the indexer return null and the following ToString throw.
            JObject jObject = JsonConvert.DeserializeObject<JObject>(miStr);
            /// <summary>
            /// 模拟考试信息
            /// </summary>
            ExamType examType = JsonConvert.DeserializeObject<ExamType>(jObject["ExamType"].ToString());
            /// <summary>
            /// 考试套卷
            /// </summary>
            Pager pager = JsonConvert.DeserializeObject<Pager>(jObject["Pager"].ToString());
            /// <summary>
            /// 科目信息
            /// </summary>
            Subject subject = JsonConvert.DeserializeObject<Subject>(jObject["Subject"].ToString());
            /// <summary>
            /// 模拟试卷
            /// </summary>
            Info info = new Info()
            {
                ExamType = examType,
                Pager = pager,
                Subject = subject
            };

            // Knowledge is optional. A missing key throws inside this try and is ignored, leaving
            // info.Knowledge unset.
            try
            {
                info.Knowledge = jObject["Knowledge"].ToString();
            }
            catch { }

            //模拟考试
          

                examTemp = new ExamTemp
                {
                    ExamPaperName = info.Subject.SubjectName,
                    ExamStyle = "0",
                    ExamSubject = info.Subject.SubjectName,
                    ExamSubjectCode = info.Subject.SubjectCode,
                    ExamSubjectType = "0",
                    ExamTempID = ID,
                    ExamAreaID = PointID,
                    SubjectLanguage= info.Subject.SubjectLanguage,
                    SubjectVersion= info.Subject.SubjectVersion,
                    IsTop = info.Subject.IsTop,
                    EndTag = info.Subject.EndTag
                };

                // Every branch below adds its papers here, and the list later becomes
                // examTemp.PaperList.
                List<ExamPaper> examPapers = new List<ExamPaper>();



                //已知知识点规则
                if (info.Pager.PagerQuestionMode == 2 && Options.Count==0)
                {

                    // First branch, question mode 2 with no saved Options: Question is one flat
                    // pool, and a single paper is drawn from it rule by rule at random.
                    List<Obj> _objs = JsonConvert.DeserializeObject<List<Obj>>(jObject["Question"].ToString());

                    // The flat pool is wrapped in an outer list so that info.Question has the same
                    // list-of-lists shape in every branch.
                    List<List<Obj>> _QuestionObjs = new List<List<Obj>>();
                    _QuestionObjs.Add(_objs);
                    info.Question = _QuestionObjs;

                    #region 组试卷


                    // PagerRule is a JSON string of KnowledgeItem entries. Each entry asks for
                    // Number questions of one knowledge point and type, worth Score each.
                    List<KnowledgeItem> pagerRule = JsonConvert.DeserializeObject<List<KnowledgeItem>>(info.Pager.PagerRule);

                    // The paper ID is the subject code plus " - 1", so a code "PY1" yields "PY1 -
                    // 1". TotalScore starts from the Pager value and is replaced below by the
                    // drawn sum.
                    ExamPaper examPaper = new ExamPaper()
                    {
                        ExamPaperID = info.Subject.SubjectCode + " - 1",
                        ExamPaperName = info.Subject.SubjectName,
                        ExamSubject = info.Subject.SubjectName,
                        ExamSubjectCode = info.Subject.SubjectCode,
                        ExamTotalSecondes = info.Pager.PagerSecondes,
                        TotalScore = decimal.Parse(info.Pager.TotalScore), //总分
                        PassedScore = decimal.Parse(info.Pager.PassScore)
                    };


                    // A PagerDisorder of 1 turns shuffling off, and any other value turns it on.
                    // IsDraw is false only for question mode 1, so it is true in this branch.
                    examPaper.IsShuffle = info.Pager.PagerDisorder == 1 ? false : true;//是否乱序
                    examPaper.IsDraw = info.Pager.PagerQuestionMode == 1 ? false : true;
                    examPaper.IsSimulationExam = null;
                    examPaper.SubjectLanguage = info.Subject.SubjectLanguage;
                    examPaper.SubjectVersion = info.Subject.SubjectVersion;
                    List<ExamTopic> topicList = new List<ExamTopic>();

                    #region
                    // The running total spans all rules and is later checked against the Pager
                    // total.
                    decimal totalScore = 0;
                    for (int j = 0; j < pagerRule.Count; j++)
                    {
                        KnowledgeItem item = pagerRule[j];
                        // The candidates for this rule are pool questions whose knowledge point
                        // and type both match the rule.
                        List<Obj> objs = _objs.Where(d => d.QuestionKnowledge == item.Knowledge
                        && d.QuestionType == item.Type).ToList();

                        // The generated index order is logged, and its first item.Number entries
                        // select questions. The indexing assumes ints has at least item.Number
                        // entries, each below objs.Count.
                        List<int> ints = DataFile.GetRandomInts(objs.Count);
                        SaveLog.WriteLog("生成顺序["+ item.Knowledge+ "]：" + JsonConvert.SerializeObject(ints));
                        for (int k = 0; k < item.Number; k++)
                        {
                            Obj my_obj = objs[ints[k]];
                            if (Options.Count > 0 &&
                                !optionsJson.Contains(my_obj.ID))
                            {
                                continue;
                            }
                           
                            Option option = Options.Find(d => d.QuestionID == my_obj.ID);


                            // The attachment scan stops at the first image or .py attachment. An
                            // image is decoded from base64 into ExamBytes; a .py file is written
                            // to disk and its name is recorded.
                            Boolean ExamImageBoolean = false;
                            Byte[] ExamBytes = null;
                            Boolean IsPythonType = false;
                            String PythonName = string.Empty;
                            for (int f = 0; f < my_obj.Attachment.Count; f++)
                            {
                                if (my_obj.Attachment[f].AttachMime.Contains("image"))
                                {
                                    ExamImageBoolean = true;
                                    ExamBytes = Convert.FromBase64String(my_obj.Attachment[f].AttachContent);
                                    break;
                                }
                                else if (my_obj.Attachment[f].AttachName.EndsWith(".py"))
                                {
                                    // GetAttachPath returns null when the name resolves outside
                                    // the File folder or to the folder itself. That result, or a
                                    // failed write, throws XiaZaiShiTiChuCuo and aborts the whole
                                    // paper build.
                                    String attachPath = GetAttachPath(fileUrl, my_obj.Attachment[f].AttachName);
                                    if (attachPath == null || !FileHelper.StringToFile(my_obj.Attachment[f].AttachContent, attachPath))
                                    {
                                        throw new Exception(SystemConstant.XiaZaiShiTiChuCuo);
                                    }
                                    else
                                    {
                                        IsPythonType = true;
                                        PythonName = my_obj.Attachment[f].AttachName;
                                        break;
                                    }
                                }
                            }
                            #region 试题
                            // In this branch every question gets the rule's Score, whatever score
                            // the question itself carries.
                            ExamTopic examTopic = new ExamTopic
                            {
                                OptionType = my_obj.QuestionType,
                                ExamTitle = my_obj.QuestionTitle,
                                TitleID = my_obj.ID,
                                TopicScore = item.Score,
                                KnowledgePoint = my_obj.QuestionKnowledge.ToString(),
                                IsExamImage = ExamImageBoolean,//是否存在图片
                                ExamImage = ExamBytes,//图片数据
                                IsPython = IsPythonType,
                                PythonName = PythonName,
                                IsNoChoice = my_obj.Nochoice == 2,
                            };

                            // A rule of 10 questions at 2 points adds 20 to the total, for
                            // example.
                            totalScore += examTopic.TopicScore;
                            List<ExamTopicOption> examTopicOptionList = new List<ExamTopicOption>();


                            // For single-choice, multiple-choice and judgement questions,
                            // QuestionAnswer is a JSON list. Correct is parsed with
                            // Boolean.TryParse, so any text other than "true" or "false" gives
                            // false. OptionID concatenates TitleID with the 1-based order: "Q7"
                            // and its second option give "Q72".
                            if (my_obj.QuestionType == 1 || //单选
                           my_obj.QuestionType == 2 || //多选
                           my_obj.QuestionType == 3)//判断
                            {
                                List<QuestionAnswer> _QuestionAnswers = JsonConvert.DeserializeObject<List<QuestionAnswer>>(my_obj.QuestionAnswer);
                                for (int i = 0; i < _QuestionAnswers.Count; i++)
                                {
                                    QuestionAnswer _QuestionAnswer = _QuestionAnswers[i];
                                    Boolean _Correct = false;

                                    Boolean.TryParse(_QuestionAnswer.Correct, out _Correct);

                                    ExamTopicOption _Option = new ExamTopicOption
                                    {
                                        OptionOrder = i + 1,
                                        OptionID = examTopic.TitleID + (i + 1),
                                        CorrectValue = _Correct,
                                        OptionValue = _QuestionAnswer.Option,
                                    };
                                    examTopicOptionList.Add(_Option);
                                }

                            }
                            else if (my_obj.QuestionType == 4) //填空
                            {
                                // Fill-in questions store the fields the other way round from
                                // choice questions: the answer's Correct text goes to OptionValue
                                // and its Option text goes to FillCorrectValue.
                                List<QuestionAnswer> _QuestionAnswers = JsonConvert.DeserializeObject<List<QuestionAnswer>>(my_obj.QuestionAnswer);
                                for (int i = 0; i < _QuestionAnswers.Count; i++)
                                {
                                    QuestionAnswer _QuestionAnswer = _QuestionAnswers[i];

                                    ExamTopicOption _Option = new ExamTopicOption
                                    {
                                        OptionOrder = i + 1,
                                        OptionID = examTopic.TitleID + (i + 1),
                                        OptionValue = _QuestionAnswer.Correct,
                                        FillCorrectValue = _QuestionAnswer.Option,
                                    };

                                    examTopicOptionList.Add(_Option);
                                }
                            }
                            else if (my_obj.QuestionType == 5)
                            {
                                // Type 5 gets one blank option with order 1 and ID TitleID
                                // followed by "1", with no answer list read.
                                ExamTopicOption _Option = new ExamTopicOption
                                {
                                    OptionOrder = 1,
                                    OptionID = examTopic.TitleID + (1),
                                    OptionValue = "",
                                    FillCorrectValue = "",
                                };

                                examTopicOptionList.Add(_Option);
                            }
                            else if (my_obj.QuestionType == 6)//画图题同填空题
                            {
                                // Type 6 is built exactly like a fill-in question, with Correct
                                // mapped to OptionValue and Option mapped to FillCorrectValue.
                                List<QuestionAnswer> _QuestionAnswers = JsonConvert.DeserializeObject<List<QuestionAnswer>>(my_obj.QuestionAnswer);
                                for (int i = 0; i < _QuestionAnswers.Count; i++)
                                {
                                    QuestionAnswer _QuestionAnswer = _QuestionAnswers[i];

                                    ExamTopicOption _Option = new ExamTopicOption
                                    {
                                        OptionOrder = i + 1,
                                        OptionID = examTopic.TitleID + (i + 1),
                                        OptionValue = _QuestionAnswer.Correct,
                                        FillCorrectValue = _QuestionAnswer.Option,
                                    };

                                    examTopicOptionList.Add(_Option);
                                }
                            }
                            else if (my_obj.QuestionType == 7 ||
                                my_obj.QuestionType == 8)
                            {
                                // Types 7 and 8 get one blank option like type 5. A question of
                                // any other type ends up with an empty OptionList.
                                ExamTopicOption _Option = new ExamTopicOption
                                {
                                    OptionOrder = 1,
                                    OptionID = examTopic.TitleID + (1),
                                    OptionValue = "",
                                    FillCorrectValue = "",
                                };

                                examTopicOptionList.Add(_Option);
                            }


                            examTopic.OptionList = examTopicOptionList;

                            topicList.Add(examTopic);

                            #endregion



                        }
                        // These are reassigned after every rule. After the loop, TotalScore is the
                        // sum over all rules and TopicList is the single shared list.
                        examPaper.TotalScore = totalScore;
                        examPaper.TopicList = topicList;


                    }
                    // This branch adds exactly one paper.
                    examPapers.Add(examPaper);

                    // Rules that add up to less than the Pager total throw KaoTiGuiZeCuoWu; a
                    // higher sum is accepted. A total of "100" with rules summing to 90 throws,
                    // while 110 passes.
                    if (totalScore < decimal.Parse(info.Pager.TotalScore))
                    {
                        throw new Exception(SystemConstant.KaoTiGuiZeCuoWu);
                    }
                    #endregion
                    #endregion
                }
                else
                {
                    // Second branch, any mode other than 2 with no saved Options: Question is a
                    // list of lists, and each inner list becomes one fixed paper in the given
                    // order.
                    if (info.Pager.PagerQuestionMode != 2 && Options.Count == 0)
                    {
                        #region 组试卷


                        // In this branch the Question payload must deserialize as nested arrays.
                        List<List<Obj>> _QuestionObjs = JsonConvert.DeserializeObject<List<List<Obj>>>(jObject["Question"].ToString());

                        info.Question = _QuestionObjs;

                        for (int i = 0; i < info.Question.Count; i++)
                        {
                            // Papers are numbered from 1 in list order, so the third inner list
                            // yields the ID "code - 3".
                            ExamPaper examPaper = new ExamPaper()
                            {
                                ExamPaperID = info.Subject.SubjectCode + " - " + (i + 1),
                                ExamPaperName = info.Subject.SubjectName,
                                ExamSubject = info.Subject.SubjectName,
                                ExamSubjectCode = info.Subject.SubjectCode,
                                ExamTotalSecondes = info.Pager.PagerSecondes,
                                TotalScore = decimal.Parse(info.Pager.TotalScore), //总分
                                PassedScore = decimal.Parse(info.Pager.PassScore)
                            };


                            // The same shuffle and draw flags as in the first branch. IsDraw is
                            // false here only when the mode is 1.
                            examPaper.IsShuffle = info.Pager.PagerDisorder == 1 ? false : true;//是否乱序
                            examPaper.IsDraw = info.Pager.PagerQuestionMode == 1 ? false : true;
                            examPaper.IsSimulationExam = null;
                            examPaper.SubjectLanguage = info.Subject.SubjectLanguage;
                            examPaper.SubjectVersion = info.Subject.SubjectVersion;
                            List<ExamTopic> topicList = new List<ExamTopic>();
                            ///题目
                            var objs = info.Question[i];
                            decimal totalScore = 0;
                            #region
                            for (int j = 0; j < objs.Count; j++)
                            {
                                Obj my_obj = objs[j];

                                Boolean ExamImageBoolean = false;
                                Byte[] ExamBytes = null;
                                Boolean IsPythonType = false;
                                String PythonName = string.Empty;
                                for (int f = 0; f < my_obj.Attachment.Count; f++)
                                {
                                    if (my_obj.Attachment[f].AttachMime.Contains("image"))
                                    {
                                        ExamImageBoolean = true;
                                        ExamBytes = Convert.FromBase64String(my_obj.Attachment[f].AttachContent);
                                        break;
                                    }
                                    else if (my_obj.Attachment[f].AttachName.EndsWith(".py"))
                                    {
                                        String attachPath = GetAttachPath(fileUrl, my_obj.Attachment[f].AttachName);
                                        if (attachPath == null || !FileHelper.StringToFile(my_obj.Attachment[f].AttachContent, attachPath))
                                        {
                                            throw new Exception(SystemConstant.XiaZaiShiTiChuCuo);
                                        }
                                        else
                                        {
                                            IsPythonType = true;
                                            PythonName = my_obj.Attachment[f].AttachName;
                                            break;
                                        }
                                    }
                                }
                                #region 试题
                                ExamTopic examTopic = new ExamTopic
                                {
                                    OptionType = my_obj.QuestionType,
                                    ExamTitle = my_obj.QuestionTitle,
                                    TitleID = my_obj.ID,
                                    TopicScore = my_obj.Score == null ? decimal.Zero : decimal.Parse(my_obj.Score.ToString()),
                                    KnowledgePoint = my_obj.QuestionKnowledge.ToString(),
                                    IsExamImage = ExamImageBoolean,//是否存在图片
                                    ExamImage = ExamBytes,//图片数据
                                    IsPython = IsPythonType,
                                    PythonName = PythonName,
                                    IsNoChoice = my_obj.Nochoice == 2,
                                };

                                // Each paper keeps its own running sum, reset for every inner
                                // list.
                                totalScore += examTopic.TopicScore;
                                List<ExamTopicOption> examTopicOptionList = new List<ExamTopicOption>();


                                if (my_obj.QuestionType == 1 || //单选
                               my_obj.QuestionType == 2 || //多选
                               my_obj.QuestionType == 3)//判断
                                {
                                    List<QuestionAnswer> _QuestionAnswers = JsonConvert.DeserializeObject<List<QuestionAnswer>>(my_obj.QuestionAnswer);
                                    for (int k = 0; k < _QuestionAnswers.Count; k++)
                                    {
                                        QuestionAnswer _QuestionAnswer = _QuestionAnswers[k];
                                        Boolean _Correct = false;

                                        Boolean.TryParse(_QuestionAnswer.Correct, out _Correct);

                                        ExamTopicOption _Option = new ExamTopicOption
                                        {
                                            OptionOrder = k + 1,
                                            OptionID = examTopic.TitleID + (k + 1),
                                            CorrectValue = _Correct,
                                            OptionValue = _QuestionAnswer.Option,
                                        };
                                        examTopicOptionList.Add(_Option);
                                    }

                                }
                                else if (my_obj.QuestionType == 4) //填空
                                {
                                    List<QuestionAnswer> _QuestionAnswers = JsonConvert.DeserializeObject<List<QuestionAnswer>>(my_obj.QuestionAnswer);
                                    for (int k = 0; k < _QuestionAnswers.Count; k++)
                                    {
                                        QuestionAnswer _QuestionAnswer = _QuestionAnswers[k];

                                        ExamTopicOption _Option = new ExamTopicOption
                                        {
                                            OptionOrder = k + 1,
                                            OptionID = examTopic.TitleID + (k + 1),
                                            OptionValue = _QuestionAnswer.Correct,
                                            FillCorrectValue = _QuestionAnswer.Option,
                                        };

                                        examTopicOptionList.Add(_Option);
                                    }
                                }
                                else if (my_obj.QuestionType == 5)
                                {
                                    ExamTopicOption _Option = new ExamTopicOption
                                    {
                                        OptionOrder = 1,
                                        OptionID = examTopic.TitleID + (1),
                                        OptionValue = "",
                                        FillCorrectValue = "",
                                    };

                                    examTopicOptionList.Add(_Option);
                                }
                                else if (my_obj.QuestionType == 6)//画图题同填空题
                                {
                                    List<QuestionAnswer> _QuestionAnswers = JsonConvert.DeserializeObject<List<QuestionAnswer>>(my_obj.QuestionAnswer);
                                    for (int k = 0; k < _QuestionAnswers.Count; k++)
                                    {
                                        QuestionAnswer _QuestionAnswer = _QuestionAnswers[k];

                                        ExamTopicOption _Option = new ExamTopicOption
                                        {
                                            OptionOrder = k + 1,
                                            OptionID = examTopic.TitleID + (k + 1),
                                            OptionValue = _QuestionAnswer.Correct,
                                            FillCorrectValue = _QuestionAnswer.Option,
                                        };

                                        examTopicOptionList.Add(_Option);
                                    }
                                }
                                else if (my_obj.QuestionType == 7 ||
                                    my_obj.QuestionType == 8)
                                {
                                    ExamTopicOption _Option = new ExamTopicOption
                                    {
                                        OptionOrder = 1,
                                        OptionID = examTopic.TitleID + (1),
                                        OptionValue = "",
                                        FillCorrectValue = "",
                                    };

                                    examTopicOptionList.Add(_Option);
                                }


                                examTopic.OptionList = examTopicOptionList;

                                // The total is replaced by the running sum after each topic. An
                                // inner list with no questions leaves the Pager TotalScore in
                                // place.
                                examPaper.TotalScore = totalScore;
                                topicList.Add(examTopic);

                                #endregion
                            }


                            // Each inner list adds one paper, including an empty one with no
                            // topics.
                            examPaper.TopicList = topicList;
                            examPapers.Add(examPaper);
                        }
                        #endregion
                        #endregion
                    }
                    else
                    {
                        #region 选择题进行
                        // Third branch, saved Options present in any mode: the paper is rebuilt
                        // from the questions those options name, with previous answers pre-filled.
                        List<List<Obj>> _QuestionObjs = new List<List<Obj>>();
                        List<KnowledgeItem> pagerRule = null;
                        // Mode 2 wraps the flat pool in one outer list and keeps PagerRule for
                        // score lookup. Other modes read nested lists and leave pagerRule null.
                        if (info.Pager.PagerQuestionMode == 2)//按知识点抽
                        {
                            pagerRule = JsonConvert.DeserializeObject<List<KnowledgeItem>>(info.Pager.PagerRule);
                            List<Obj> objs = JsonConvert.DeserializeObject<List<Obj>>(jObject["Question"].ToString());
                            _QuestionObjs.Add(objs);
                        }
                        else
                        {
                            _QuestionObjs = JsonConvert.DeserializeObject<List<List<Obj>>>(jObject["Question"].ToString());
                        }


                        info.Question = _QuestionObjs;

                        // score and topicList are declared outside the loop over inner lists, so
                        // topics from every list merge into one paper.
                        decimal score = 0;

                        List<ExamTopic> topicList = new List<ExamTopic>();

                        ExamPaper examPaper = null;
                        for (int i = 0; i < info.Question.Count; i++)
                        {

                            // Only the first inner list creates the paper, with ID "code - 1".
                            // Later lists add their topics to that same paper.
                            if (i == 0)
                            {
                                examPaper = new ExamPaper()
                                {
                                    ExamPaperID = info.Subject.SubjectCode + " - " + (i + 1),
                                    ExamPaperName = info.Subject.SubjectName,
                                    ExamSubject = info.Subject.SubjectName,
                                    ExamSubjectCode = info.Subject.SubjectCode,
                                    ExamTotalSecondes = info.Pager.PagerSecondes,
                                    TotalScore = decimal.Parse(info.Pager.TotalScore), //总分
                                    PassedScore = decimal.Parse(info.Pager.PassScore)
                                };

                                examPaper.IsShuffle = info.Pager.PagerDisorder == 1 ? false : true;//是否乱序
                                examPaper.IsDraw = info.Pager.PagerQuestionMode == 1 ? false : true;
                                examPaper.IsSimulationExam = null;
                                examPaper.SubjectLanguage = info.Subject.SubjectLanguage;
                                examPaper.SubjectVersion = info.Subject.SubjectVersion;
                            }


                            List<Obj> objs = info.Question[i];

                            // Topic order follows the Options order, not the order of questions in
                            // the payload.
                            for (int j = 0; j < Options.Count; j++)
                            {
                                // Once the accumulated score reaches the Pager total, the
                                // remaining options are skipped. With a total of "100" and topics
                                // worth 40, 40 and 30, the third still goes in (80 is below 100),
                                // bringing the score to 110, and nothing after it does.
                                if (score >= decimal.Parse(info.Pager.TotalScore))
                                {
                                    continue;
                                }
                                Option option = Options[j];

                                // Options whose question is not in the current inner list are
                                // skipped here and may match a later list.
                                Obj my_obj = objs.Find(d => d.ID == Options[j].QuestionID);
                                if (my_obj == null)
                                {
                                    continue;
                                }

                                // A question already taken, from an earlier list or a repeated
                                // option, is not added a second time.
                                if (topicList.FindIndex(d => d.TitleID == my_obj.ID) > -1)
                                {
                                    continue;
                                }


                                Boolean ExamImageBoolean = false;
                                Byte[] ExamBytes = null;
                                Boolean IsPythonType = false;
                                String PythonName = string.Empty;
                                for (int f = 0; f < my_obj.Attachment.Count; f++)
                                {
                                    if (my_obj.Attachment[f].AttachMime.Contains("image"))
                                    {
                                        ExamImageBoolean = true;
                                        ExamBytes = Convert.FromBase64String(my_obj.Attachment[f].AttachContent);
                                        break;
                                    }
                                    else if (my_obj.Attachment[f].AttachName.EndsWith(".py"))
                                    {
                                        String attachPath = GetAttachPath(fileUrl, my_obj.Attachment[f].AttachName);
                                        if (attachPath == null || !FileHelper.StringToFile(my_obj.Attachment[f].AttachContent, attachPath))
                                        {
                                            throw new Exception(SystemConstant.XiaZaiShiTiChuCuo);
                                        }
                                        else
                                        {
                                            IsPythonType = true;
                                            PythonName = my_obj.Attachment[f].AttachName;
                                            break;
                                        }
                                    }
                                }


                                // In mode 2 the fallback score comes from the rule matching the
                                // question's type and knowledge point. Without a rule or a match
                                // it stays 0.
                                decimal itemScore = 0;
                                if (pagerRule != null)
                                {
                                    KnowledgeItem knowledgeItem = pagerRule.Find(d => d.Type == my_obj.QuestionType
                                        && d.Knowledge == my_obj.QuestionKnowledge);

                                    if (knowledgeItem != null)
                                    {
                                        itemScore = knowledgeItem.Score;
                                    }

                                }

                                #region 试题
                                // The question's own Score takes precedence, and itemScore is used
                                // only when Score is null.
                                ExamTopic examTopic = new ExamTopic
                                {
                                    OptionType = my_obj.QuestionType,
                                    ExamTitle = my_obj.QuestionTitle,
                                    TitleID = my_obj.ID,
                                    TopicScore = my_obj.Score == null ? itemScore : decimal.Parse(my_obj.Score.ToString()),
                                    KnowledgePoint = my_obj.QuestionKnowledge.ToString(),
                                    IsExamImage = ExamImageBoolean,//是否存在图片
                                    ExamImage = ExamBytes,//图片数据
                                    IsPython = IsPythonType,
                                    PythonName = PythonName,
                                    IsNoChoice = my_obj.Nochoice == 2,
                                };
                                score += examTopic.TopicScore;

                                List<ExamTopicOption> examTopicOptionList = new List<ExamTopicOption>();

                                if (my_obj.QuestionType == 1 || //单选
                               my_obj.QuestionType == 2 || //多选
                               my_obj.QuestionType == 3)//判断
                                {
                                    List<QuestionAnswer> _QuestionAnswers = JsonConvert.DeserializeObject<List<QuestionAnswer>>(my_obj.QuestionAnswer);
                                    for (int k = 0; k < _QuestionAnswers.Count; k++)
                                    {
                                        QuestionAnswer _QuestionAnswer = _QuestionAnswers[k];
                                        Boolean _Correct = false;

                                        Boolean.TryParse(_QuestionAnswer.Correct, out _Correct);

                                        ExamTopicOption _Option = new ExamTopicOption
                                        {
                                            OptionOrder = k + 1,
                                            OptionID = examTopic.TitleID + (k + 1),
                                            CorrectValue = _Correct,
                                            OptionValue = _QuestionAnswer.Option,
                                        };
                                        // Choice is tested by substring against the zero-based
                                        // option index, so "0,2" pre-selects the first and third
                                        // options. Any selection sets CurState to 2.
                                        if (option != null)
                                        {
                                            if (option.Choice.Contains(k.ToString()))
                                            {
                                                _Option.SelectValue = true;
                                                examTopic.CurState = 2;
                                            }
                                        }

                                        examTopicOptionList.Add(_Option);
                                    }

                                }
                                else if (my_obj.QuestionType == 4) //填空
                                {
                                    List<QuestionAnswer> _QuestionAnswers = JsonConvert.DeserializeObject<List<QuestionAnswer>>(my_obj.QuestionAnswer);
                                    for (int k = 0; k < _QuestionAnswers.Count; k++)
                                    {
                                        QuestionAnswer _QuestionAnswer = _QuestionAnswers[k];

                                        ExamTopicOption _Option = new ExamTopicOption
                                        {
                                            OptionOrder = k + 1,
                                            OptionID = examTopic.TitleID + (k + 1),
                                            OptionValue = _QuestionAnswer.Correct,
                                            FillCorrectValue = _QuestionAnswer.Option,
                                        };

                                        // For fill-in questions the whole Choice text is copied
                                        // into the FillInValue of every blank, and CurState
                                        // becomes 2.
                                        if (option != null)
                                        {
                                            if (!String.IsNullOrEmpty(option.Choice))
                                            {
                                                _Option.FillInValue = option.Choice;
                                                examTopic.CurState = 2;
                                            }
                                        }

                                        examTopicOptionList.Add(_Option);
                                    }
                                }
                                else if (my_obj.QuestionType == 5)
                                {
                                    ExamTopicOption _Option = new ExamTopicOption
                                    {
                                        OptionOrder = 1,
                                        OptionID = examTopic.TitleID + (1),
                                        OptionValue = "",
                                        FillCorrectValue = "",
                                    };

                                    // Type 5 puts a non-empty Choice into FillInValue of its
                                    // single blank.
                                    if (option != null)
                                    {
                                        if (!String.IsNullOrEmpty(option.Choice))
                                        {
                                            _Option.FillInValue = option.Choice;
                                            examTopic.CurState = 2;
                                        }
                                    }

                                    examTopicOptionList.Add(_Option);
                                }
                                else if (my_obj.QuestionType == 6)
                                {
                                    List<QuestionAnswer> _QuestionAnswers = JsonConvert.DeserializeObject<List<QuestionAnswer>>(my_obj.QuestionAnswer);
                                    for (int k = 0; k < _QuestionAnswers.Count; k++)
                                    {
                                        QuestionAnswer _QuestionAnswer = _QuestionAnswers[k];

                                        ExamTopicOption _Option = new ExamTopicOption
                                        {
                                            OptionOrder = k + 1,
                                            OptionID = examTopic.TitleID + (k + 1),
                                            OptionValue = _QuestionAnswer.Correct,
                                            FillCorrectValue = _QuestionAnswer.Option,
                                        };

                                        // Type 6 stores the saved Choice in FillInValueNew rather
                                        // than FillInValue, for every blank.
                                        if (option != null)
                                        {
                                            if (!String.IsNullOrEmpty(option.Choice))
                                            {
                                                _Option.FillInValueNew = option.Choice;
                                                examTopic.CurState = 2;
                                            }
                                        }

                                        examTopicOptionList.Add(_Option);
                                    }
                                }
                                else if(my_obj.QuestionType == 7 ||
                                    my_obj.QuestionType == 8)
                                {
                                    ExamTopicOption _Option = new ExamTopicOption
                                    {
                                        OptionOrder = 1,
                                        OptionID = examTopic.TitleID + (1),
                                        OptionValue = "",
                                        FillCorrectValue = "",
                                    };

                                    // Types 7 and 8 also store the saved Choice in FillInValueNew
                                    // on their single blank.
                                    if (option != null)
                                    {
                                        if (!String.IsNullOrEmpty(option.Choice))
                                        {
                                            _Option.FillInValueNew = option.Choice;
                                            examTopic.CurState = 2;
                                        }
                                    }

                                    examTopicOptionList.Add(_Option);
                                }


                                examTopic.OptionList = examTopicOptionList;

                                topicList.Add(examTopic);

                                #endregion


                            }
                            // Unlike the other branches, the paper total is reset to the Pager
                            // total rather than the sum of its topics.
                            examPaper.TotalScore = decimal.Parse(info.Pager.TotalScore);

                            examPaper.TopicList = topicList;

                        }

                        // The paper is null when Question has no inner lists. In that case nothing
                        // is added and PaperList ends up empty.
                        if (examPaper != null)
                        {
                            examPapers.Add(examPaper);
                        }
                        #endregion
                    }
                }



                #region 组试题

                examTemp.PaperList = examPapers;

                #endregion

                // The built template is published to shared state before the optional start-time
                // step.
                DataBaseConfig.CurExamTemp = examTemp;
                // When the distribution result carries a StartTime, the first paper becomes the
                // current paper and its start time is stored as Unix seconds. An empty paper list
                // makes examPapers[0] throw.
                if (_base.StartTime != null)
                {
                    DataBaseConfig.CurExamPaper = examPapers[0];
                    DataBaseConfig.CurExamPaper.ExamStartTime = GetUnixTimeStamp(_base.StartTime.Value);

                }

                return examTemp;
                #endregion
        }

        /// <summary>
        /// Sends code with its language, version and ID to the server. It returns the server's
        /// Result text, or an empty string when the response is null or unsuccessful.
        /// </summary>
        public static string Run(string Language, string Version, string Code, string ID)
        {
            SaveLog.WriteLog("Run]Language:" + Language
                + ",Version:" + Version
                + ",Code:" + Code + ",ID:" + ID);

            // Everything passed in, including the code itself, was logged just before this call.
            Base _base = Api.Run(Language, Version, Code, ID);

            SaveLog.WriteLog("结果]" + JsonConvert.SerializeObject(_base));
            if (_base == null || !_base.Status)
            {
                return string.Empty;
            }
            return _base.Result;
        }


        /// <summary>
        /// 上传单个答案
        /// </summary>
        /// <param name="ID">试题ID</param>
        /// <param name="QuestionID">答案ID</param>
        /// <param name="Choice">选项</param>
        /// <returns></returns>
        public static Boolean UploadOption(string ID, string QuestionID, string Choice)
        {
            SaveLog.WriteLog("原始]ID:" + ID
                + ",QuestionID:" + QuestionID
                + ",Choice:" + Choice
                );

            // The answer is sent together with the certificate ID stored by InitDate.
            Base _base = Api.DistributionOption(ID, QuestionID, Choice, userIdCertificates);

            SaveLog.WriteLog("结果]" + JsonConvert.SerializeObject(_base));
            // Success needs both Status and IPCheck. Status true with IPCheck false throws
            // QiTaZhongDuanDengLu; Status false returns false.
            if (_base.Status && _base.IPCheck)
            {
                return true;
            }
            else
            {
                if (_base.Status && !_base.IPCheck)
                {
                    throw new Exception(SystemConstant.QiTaZhongDuanDengLu);
                }

                return false;
            }
        }


        /// <summary>
        /// 上传
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public static Boolean UploadPager(string ID, string Data)
        {
            if(ObjectSystemConfigEntity.IsDebug)
            {
                SaveLog.WriteLog("原始]ID:" + ID
              + ",Data:" + Data);
                   
            }

            // Encryption uses the same key and IV that GetMsg uses for decryption, so both
            // directions share one AES setup.
            if (ObjectSystemConfigEntity.IsEncryp)
            {
                Data = EncrypHelper.AesEncrypt(Data, "YOUR_AES_KEY_16B", "YOUR_AES_IV_16BY");
                // The encrypted form is logged whenever encryption is on, while the plain data is
                // logged only in debug mode.
                SaveLog.WriteLog("加密]ID:" + ID
                 + ",Data:" + Data);
            }
            
            Base _base = Api.UploadPager(ID, Data);

            SaveLog.WriteLog("结果]" + JsonConvert.SerializeObject(_base));
            // Only the server's Status decides the result; IPCheck is not examined here.
            if (_base.Status)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the server's login status. Any exception, including an uninitialised Api or a
        /// network failure, returns true, so a failed check counts as still logged in.
        /// </summary>
        public static bool CheckLogin(string UserIdCertificates)
        {
            try
            {
                Base _base = Api.CheckLogin(UserIdCertificates);
                if (ObjectSystemConfigEntity.IsDebug)
                {
                    SaveLog.WriteLog("检测状态登陆]:" + JsonConvert.SerializeObject(_base));
                }


                return _base.Status;
            }
            catch (Exception eInfo)
            {
                if (ObjectSystemConfigEntity.IsDebug)
                {
                    SaveLog.WriteLog("检测状态登陆异常]:" + eInfo.Message);
                }

                return true;
            }
        }

        /// <summary>
        /// Returns the server response as is, or null when the call throws. Callers must therefore
        /// tell null apart from a response with a false Status.
        /// </summary>
        public static Base Verification(string ID)
        {
            try
            {
                Base _base = Api.Verification(ID);
                if (ObjectSystemConfigEntity.IsDebug)
                {
                    SaveLog.WriteLog("检测人脸识别状态]:" + JsonConvert.SerializeObject(_base));
                }


                return _base;
            }
            catch (Exception eInfo)
            {
                if (ObjectSystemConfigEntity.IsDebug)
                {
                    SaveLog.WriteLog("检测人脸识别状态异常]:" + eInfo.Message);

                }

                return null;
            }
        }




        /// <summary>
        /// Forwards the call and returns the raw response, so callers check Status and any payload
        /// themselves.
        /// </summary>
        public static Base Create(string ExamID,string Language,string Version)
        {
            SaveLog.WriteLog("Create]ExamID:" + ExamID
               +",Language:"+ Language+ ",Version:"+ Version
                );

            Base _base = Api.Create(ExamID,Language,Version);

            SaveLog.WriteLog("结果]" + JsonConvert.SerializeObject(_base));

           

            return _base;

        }

        /// <summary>
        /// Forwards the short ID and returns the raw response without checking Status.
        /// </summary>
        public static Base Remove(string ShortID)
        {
            SaveLog.WriteLog("Remove]ShortID:" + ShortID);

            Base _base = Api.Remove(ShortID);

            SaveLog.WriteLog("结果]" + JsonConvert.SerializeObject(_base));



            return _base;

        }

        /// <summary>
        /// Returns the response Data on success. A null response or a false Status yields an empty
        /// string.
        /// </summary>
        public static String Restart(string ShortID)
        {
            SaveLog.WriteLog("Restart]ShortID:" + ShortID);

            Base _base = Api.Restart(ShortID);

            SaveLog.WriteLog("结果]" + JsonConvert.SerializeObject(_base));
            if (_base == null || !_base.Status)
            {
                return string.Empty;
            }
            return _base.Data;
        }













        #region

        /// <summary>
        /// Resolves an attachment name against the base folder. The result is the full path, or
        /// null when the name leads outside the folder or to the folder itself.
        /// </summary>
        private static string GetAttachPath(string baseDir, string name)
        {
            string basePath = Path.GetFullPath(baseDir);
            // Adding a trailing separator makes the prefix test compare whole folder names, so a
            // sibling folder named "FileX" does not count as inside "File".
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            // Combining and normalising collapses ".." segments: "a.py" gives the base path
            // followed by "a.py", while "..\a.py" lands in the parent folder.
            string fullPath = Path.GetFullPath(Path.Combine(basePath, name));
            // The prefix test ignores case. An empty name resolves to the base path itself and
            // fails the length check.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) || fullPath.Length <= basePath.Length)
            {
                return null;
            }
            return fullPath;
        }

        static DateTime GetDateTime(string data, string dataformat)
        {
            // Parses with the current thread culture, in which ':' in the format stands for that
            // culture's time separator. Input that does not match exactly throws FormatException.
            return DateTime.ParseExact(data, dataformat, Thread.CurrentThread.CurrentCulture);
        }

        /// <summary> 
        /// Unix时间戳转为DateTime 
        /// </summary> 
        /// <param name="unixTimeStamp"> Unix时间戳格式 </param> 
        /// <returns> C#格式时间 </returns> 
        public static DateTime GetDateTime(long unixTimeStamp)
        {
            // Unix时间戳是从1970年1月1日（UTC/GMT的午夜）开始所经过的秒数，不考虑闰秒 
            System.DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // The epoch is first shifted into local time, so the returned value is local. For
            // example, 3600 gives one hour after the local-time epoch.
            return dtStart.AddSeconds(unixTimeStamp);
        }


        /// <summary> 
        /// DateTime时间格式转换为Unix时间戳格式 
        /// </summary> 
        /// <param name="dt"> DateTime时间格式</param> 
        /// <returns> Unix时间戳格式 </returns>
        public static string GetUnixTimeStamp(System.DateTime dt)
        {
            // The same local-time epoch as the reverse conversion above, so the two methods
            // round-trip to whole seconds.
            System.DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // The cast truncates toward zero: a difference of 90.7 seconds becomes "90", and times
            // before the epoch give negative values.
            long lTime = (long)((dt - dtStart).TotalSeconds); // 相差秒数 
            return lTime.ToString();
        }

        /// <summary>
        /// Downloads the URL with an HTTP GET through HttpHelper and returns the response body as
        /// raw bytes.
        /// </summary>
        private static byte[] GetSerializeObjectByteByUrl(string url)
        {
            //创建请求网络地址的条件
            HttpItem httpitem = new HttpItem()
            {
                Method = "get",
                URL = url,
                ResultType = ResultType.Byte,
            };
            // The result type was set to Byte above, so ResultByte holds the body.
            HttpResult httpResult = new HttpHelper().GetHtml(httpitem);
            return httpResult.ResultByte;
        }

        #endregion
    }
}
