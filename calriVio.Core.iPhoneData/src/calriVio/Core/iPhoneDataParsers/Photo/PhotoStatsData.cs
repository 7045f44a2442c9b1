/*
 * Turns a copy of the phone's photo library database into statistics for display and for upload.
 * LoadPhotoStats runs one pass: it replaces the local database copy and reads every asset into
 * AllPhotoList. It then sorts assets into per-kind buckets, people and moment locations, and
 * derives per-year shares, the busiest month, day and time slot, and the timeline entries from
 * that list. The totals go to PhotoStatsService, and the comparison percentages it returns fill
 * the exceed-percent properties and PercentQueery. All results live in instance fields that
 * ClearData empties at the start of a pass, and callers can block with Wait until the pass ends.
 * The SQL for each query is chosen from the device OS version parsed in the constructor, which
 * also picks the asset table name.
 */
namespace calriVio.Core.iPhoneDataParsers.Photo
{
    using calriVio.Core.iPhoneData;
    using calriVio.Core.iPhoneData.Parsers.Photo;
    using calriVio.Utilities.FileOperation;
    using calriVio.Utilities.Plist;
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.Globalization;
    using System.Linq;
    using System.Threading;

    /// <summary>
    /// 照片统计数据类
    /// </summary>
    public class PhotoStatsData : PhotoDataBase
    {
        #region 页面相关变量

        /// <summary>
        /// 总照片数超越多少用户
        /// </summary>
        public string TotalExceedPercent { get; set; } = "";

        /// <summary>
        /// 月平均照片数高于多少用户
        /// </summary>
        public string MonthExceedPercent { get; set; } = "";

        /// <summary>
        /// 拍摄时间段所占总照片数百分比
        /// </summary>
        public string TimeSpanToTotalPercent { get; set; } = "";

        /// <summary>
        /// 拍摄类型所占总照片数百分比
        /// </summary>
        public string PhotoTypeToTotalPercent { get; set; } = "";

        /// <summary>
        /// 人脸类型所占总照片数百分比
        /// </summary>
        public string PeoplePhotoToTotalPercent { get; set; } = "";

        /// <summary>
        /// 国家照片数量超过多少用户
        /// </summary>
        public string CountryExceedPercent { get; set; } = "";

        /// <summary>
        /// 省份照片数量超过多少用户
        /// </summary>
        public string ProvinceExceedPercent { get; set; } = "";

        /// <summary>
        /// 时间链数量超过多少用户
        /// </summary>
        public string TimeExceedPercent { get; set; } = "";

        #endregion

        #region private变量

        /// <summary>
        /// 所有照片数据列表
        /// </summary>
        private List<PhotoStatsModel> _allPhotoList = new List<PhotoStatsModel>();

        /// <summary>
        /// 年份数据字典
        /// </summary>
        private Dictionary<int, double> _photoYearStats = new Dictionary<int, double>();

        /// <summary>
        /// 月份统计字典
        /// </summary>
        private Dictionary<DateTime, int> _photoMonthStats = new Dictionary<DateTime, int>();

        /// <summary>
        /// 时间段统计字典
        /// </summary>
        private Dictionary<PhotoTimeTableEnum, int> _photoTimeStats = new Dictionary<PhotoTimeTableEnum, int>();

        /// <summary>
        /// Per-kind buckets built by ReadPhotoData, kept in descending order of photo count by
        /// InsertStatsTypeList, so index 0 always holds the largest kind; the share calculation in
        /// ReadPhotoData relies on that.
        /// </summary>
        private List<PhotoStatsTypeModel> _photoStatsList = new List<PhotoStatsTypeModel>();

        /// <summary>
        /// One entry per person, each with its own photo list, ordered by descending photo count;
        /// ReadPhotoData replaces the whole list through the PeoplePhotoList setter instead of
        /// filling the existing one.
        /// </summary>
        private List<PeoplePhotoModel> _peoplePhotoList = new List<PeoplePhotoModel>();

        /// <summary>
        /// Location groups merged by country name in MergeLocationList; its Count is uploaded as
        /// number_of_countries, and unnamed groups are counted too.
        /// </summary>
        private List<LocationPhotoModel> _countryPhotoList = new List<LocationPhotoModel>();

        /// <summary>
        /// Location groups merged by province name, which LoadMapInfo fills from the city or,
        /// failing that, the metro area; its Count is uploaded as number_of_cities.
        /// </summary>
        private List<LocationPhotoModel> _provincePhotoList = new List<LocationPhotoModel>();

        /// <summary>
        /// Timeline entries kept in ascending Date order by AddTimeLineList; AnalysisServiceData
        /// later adds a placeholder with Count -1 for every PhotoTimelineTypeEnum value that has no
        /// entry yet.
        /// </summary>
        private List<PhotoTimelineModel> _photoTimeLineList = new List<PhotoTimelineModel>();

        #endregion

        #region Public变量

        public string TestMSG { get; set; } = "";

        #endregion

        #region 等待逻辑

        /// <summary>
        /// Manual-reset event that Wait blocks on and Continue releases; it starts unsignalled, so
        /// a Wait during a load blocks until LoadPhotoStats finishes.
        /// </summary>
        EventWaitHandle WaitEvent = new EventWaitHandle(false, EventResetMode.ManualReset);

        private readonly object waitLock = new object();

        #endregion

        #region 多语言相关变量
        /// <summary>
        /// Language code stored by UpdateLang; GetLang falls back to en while it is empty.
        /// </summary>
        private string Lang { get; set; } = "";
        #endregion

        /// <summary>
        /// Parses the device's OS version string into currentVersion, which every SQL builder below
        /// consults; a string that Version cannot parse throws here, before any loading. From major
        /// version 14 on, asset queries use ZASSET through AssetTable; for older versions
        /// AssetTable keeps whatever value it already holds.
        /// </summary>
        public PhotoStatsData(IPod ipod)
        {
            this._ipod = ipod;
            string strVersion = _ipod.DeviceInfo.Version;
            currentVersion = new Version(strVersion);

            if (currentVersion.Major >= 14)
            {
                AssetTable = "ZASSET";
            }
        }

        /// <summary>
        /// Six comparison percentages in a fixed order: total photos, monthly frequency, countries,
        /// cities, earliest date and most photos on one day. GetLowerIndex returns a position in
        /// this order. It stays null until the first service response arrives.
        /// </summary>
        public List<double> PercentQueery { get; set; } //访问大数据的查询结果

        #region Public方法

        /// <summary>
        /// 照片总数
        /// </summary>
        public int TotalCount { get; set; } = 0;

        /// <summary>
        /// Total photos divided by the number of distinct year-month buckets, truncated toward
        /// zero; e.g. 1200 photos spread over 48 months give 25. Reset to 0 by ClearData and left
        /// at 0 when no photos were read.
        /// </summary>
        public int MonthFrequency { get; set; } = 0;

        /// <summary>
        /// 所有照片数据列表
        /// </summary>
        public List<PhotoStatsModel> AllPhotoList
        {
            get { return this._allPhotoList; }
            set { this._allPhotoList = value; }
        }

        /// <summary>
        /// 年份数据字典
        /// </summary>
        public Dictionary<int, double> PhotoYearStatsDict
        {
            get { return this._photoYearStats; }
            set { this._photoYearStats = value; }
        }

        /// <summary>
        /// 月份统计字典
        /// </summary>
        public Dictionary<DateTime, int> PhotoMonthStatsDict
        {
            get { return this._photoMonthStats; }
            set { this._photoMonthStats = value; }
        }

        /// <summary>
        /// 时间段统计字典
        /// </summary>
        public Dictionary<PhotoTimeTableEnum, int> PhotoTimeStats
        {
            get { return this._photoTimeStats; }
            set { this._photoTimeStats = value; }
        }

        /// <summary>
        /// 照片统计类型列表 key=类型enum,value=照片列表
        /// </summary>
        public List<PhotoStatsTypeModel> PhotoStatsList
        {
            get { return this._photoStatsList; }
            set { this._photoStatsList = value; }
        }

        /// <summary>
        /// 人物照片列表
        /// </summary>
        public List<PeoplePhotoModel> PeoplePhotoList
        {
            get { return this._peoplePhotoList; }
            set { this._peoplePhotoList = value; }
        }

        /// <summary>
        /// 国家相册列表
        /// </summary>
        public List<LocationPhotoModel> CountryPhotoList
        {
            get { return this._countryPhotoList; }
            set { this._countryPhotoList = value; }
        }

        /// <summary>
        /// 省份相册列表
        /// </summary>
        public List<LocationPhotoModel> ProvincePhotoList
        {
            get { return this._provincePhotoList; }
            set { this._provincePhotoList = value; }
        }

        /// <summary>
        /// 时间链列表
        /// </summary>
        public List<PhotoTimelineModel> PhotoTimeLineList
        {
            get { return this._photoTimeLineList; }
            set { this._photoTimeLineList = value; }
        }

        /// <summary>
        /// 是否正在加载
        /// </summary>
        public bool IsLoading { get; set; }

        /// <summary>
        /// Set by Wait just before blocking, so only one caller blocks per load and Continue knows
        /// whether there is anything to release.
        /// </summary>
        private bool IsWaiting { get; set; }

        /// <summary>
        /// 阻塞线程
        /// </summary>
        public void Wait()
        {
            // Blocks only while a load is running and no other caller is already waiting. A call
            // after the load has finished returns at once, and so does a second caller during the
            // same load.
            bool block = false;
            lock (waitLock)
            {
                if (IsLoading && !IsWaiting)
                {
                    IsWaiting = true;
                    WaitEvent.Reset();
                    block = true;
                }
            }
            if (block)
            {
                WaitEvent.WaitOne();
            }
        }

        /// <summary>
        /// 解除阻塞
        /// </summary>
        public void Continue()
        {
            lock (waitLock)
            {
                if (IsWaiting)
                {
                    // Set wakes the thread blocked in WaitOne; Wait resets the event before it
                    // blocks again, so the next Wait does not pass straight through.
                    WaitEvent.Set();
                    IsWaiting = false;
                }
            }
        }

        /// <summary>
        /// 加载照片统计数据
        /// </summary>
        public void LoadPhotoStats()
        {
            try
            {
                // A call made while a load is in progress returns at once, so results are not
                // rebuilt by two passes that overlap in time.
                if (IsLoading)
                {
                    return;
                }
                IsLoading = true;
                // Deletes the local database copy left by any earlier load and clears its path
                // before CheckSqlConnection and CopyPhotoDbFromDevice run for this load.
                FileTool.DeleteFile(PhotoNativeDbPath);
                PhotoNativeDbPath = "";

                CheckSqlConnection();
                CopyPhotoDbFromDevice();

                // The request collects values across the steps: AnalysisPageOneData writes the
                // earliest date and the busiest-day count, and AnalysisServiceData adds the device
                // id and totals before uploading it.
                PhotoStatsRequest photoStats = new PhotoStatsRequest();

                if (OpenConnection())
                {
                    //加载照片
                    ClearData();
                    // ClearData runs first so results from an earlier pass do not mix with this
                    // one. The full list is copied into AllPhotoList before ReadPhotoData because
                    // CheckBurst prunes burst frames from AllPhotoList. TotalCount and
                    // AnalysisPageOneData therefore only see the photos that remain after pruning.
                    List<PhotoStatsModel> allList = ReadAllPhotoStatsData();
                    if (allList != null && allList.Count > 0)
                    {
                        allList.ForEach(p =>
                        {
                            AllPhotoList.Add(p);
                        });

                        ReadPhotoData();

                        // Taken after burst pruning; e.g. 1000 rows that include a 10-frame burst
                        // with a visible pick leave 991 photos, because the other 9 frames are
                        // removed from AllPhotoList.
                        TotalCount = AllPhotoList.Count;
                        
                        AnalysisPageOneData(photoStats);

                        // Runs after AnalysisPageOneData, so the MostShare entry is inserted in
                        // date order among the Earliest, MostPhoto and MostMovie entries already
                        // on the timeline.
                        LoadSharePhotoList();
                    }

                    CloseConnection();
                }

                // Runs even when the database held no rows; ClearData has then left TotalCount at
                // zero, so AnalysisServiceData uploads nothing and adds no placeholders.
                AnalysisServiceData(photoStats);
                
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("LoadPhotoStats Exception:" + ex.ToString());
            }

            // IsLoading is cleared and waiters are released after the try block, so an exception
            // anywhere in loading still unblocks a caller stuck in Wait.
            IsLoading = false;

            Continue();

        }

        /// <summary>
        /// Returns the position in PercentQueery of the smallest comparison percentage, or -1
        /// before any service response. IndexOf returns the first match, so ties go to the earliest
        /// category; e.g. [80, 35, 90, 35, 60, 70] gives 1, the monthly frequency slot.
        /// </summary>
        public int GetLowerIndex()
        {
            int index = -1;
            if (PercentQueery != null)
            {
                double minpercent = PercentQueery.Min();
                index = PercentQueery.IndexOf(minpercent);
            }
            return index;
        }
        #endregion

        #region Private方法

        /// <summary>
        /// Clears the collections in place rather than replacing them, so references already handed
        /// out through the public getters see empty lists. CountryExceedPercent,
        /// ProvinceExceedPercent, TimeExceedPercent, PeoplePhotoToTotalPercent and PercentQueery
        /// keep their previous values.
        /// </summary>
        private void ClearData()
        {
            MonthFrequency = 0;
            TotalExceedPercent = "";
            MonthExceedPercent = "";
            TimeSpanToTotalPercent = "";
            PhotoTypeToTotalPercent = "";
            TotalCount = 0;
            AllPhotoList.Clear();
            PhotoMonthStatsDict.Clear();
            PhotoYearStatsDict.Clear();
            PhotoTimeStats.Clear();
            _photoStatsList.Clear();
            PeoplePhotoList.Clear();
            ProvincePhotoList.Clear();
            CountryPhotoList.Clear();
            PhotoTimeLineList.Clear();
        }

        /// <summary>
        /// 获取所有照片数据源
        /// </summary>
        /// <returns>照片数据源</returns>
        private List<PhotoStatsModel> ReadAllPhotoStatsData()
        {
            List<PhotoStatsModel> photoList = new List<PhotoStatsModel>();

            // GetAllQuerySql returns an empty string for major versions below 5. Any exception
            // from building or running the query is logged below, and an empty list is returned,
            // which makes LoadPhotoStats skip all analysis.
            string strSql = GetAllQuerySql();
            try
            {
                using (SQLiteCommand command = new SQLiteCommand(_photoConnection))
                {
                    command.CommandText = strSql;
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A row that fails to convert is dropped on its own and reading
                            // continues; the outer catch only handles failures of the query
                            // itself.
                            try
                            {
                                PhotoStatsModel photoModel = new PhotoStatsModel();

                                // Z_PK and ZKIND are read by name, but the timestamp is read by
                                // ordinal 1, which depends on the select list order Z_PK,
                                // ZDATECREATED, ZKIND built in GetAllQuerySql.
                                photoModel.Z_PK = reader["Z_PK"] != DBNull.Value ? Convert.ToInt32(reader["Z_PK"]) : -1; //id
                                photoModel.ZKIND = reader["ZKIND"] != DBNull.Value ? Convert.ToInt32(reader["ZKIND"]) : -1; //类型
                                // A row with a null timestamp keeps the CreateDateTime the model
                                // starts with and is still counted in every total.
                                if (!reader.IsDBNull(1))
                                {
                                    photoModel.ZDATECREATED = reader.GetDecimal(1);//创建时间戳
                                    photoModel.CreateDateTime = GetDate(photoModel.ZDATECREATED, false);//创建时间
                                }

                                photoList.Add(photoModel);
                            }
                            catch (Exception)
                            {
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceInformation("ReadAllPhotoStatsData Exception:" + ex.ToString());
            }

            // Rows come back ordered by ZDATECREATED, and AnalysisAllData depends on that when it
            // takes the first item as the earliest photo.
            return photoList;

        }

        /// <summary>
        /// 解析第一页的数据
        /// </summary>
        /// <param name="photoStats"></param>
        private void AnalysisPageOneData(PhotoStatsRequest photoStats)
        {
            if (this.AllPhotoList != null)
            {
                try
                {
                    // Both start at now and are replaced in AnalysisAllData by the first and last
                    // photo dates, so startTime is only used once the list is known to hold
                    // photos.
                    DateTime startTime = DateTime.Now;
                    DateTime endTime = startTime;
                    // Held as a double so that the int counts divided by it below give fractional
                    // ratios instead of integer division.
                    double totalPhotosTotal = AllPhotoList.Count;

                    Dictionary<int, int> yearDcit = new Dictionary<int, int>();
                    Dictionary<DateTime, int> maxPhotoMonthDict = new Dictionary<DateTime, int>();
                    Dictionary<DateTime, List<PhotoStatsModel>> maxPhotoDayDict = new Dictionary<DateTime, List<PhotoStatsModel>>();
                    Dictionary<PhotoTimeTableEnum, int> maxPhotoTimeDict = new Dictionary<PhotoTimeTableEnum, int>();

                    //数据解析
                    AnalysisAllData(yearDcit, maxPhotoMonthDict, maxPhotoDayDict, maxPhotoTimeDict, ref startTime, ref endTime);

                    // Because AllPhotoList is in ascending creation order, startTime is the oldest
                    // photo; it goes to the service and onto the timeline as the Earliest entry
                    // with count 1.
                    if (totalPhotosTotal > 0)
                    {
                        photoStats.earliest_date = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                        AddTimeLineList(PhotoTimelineTypeEnum.Earliest, 1, startTime);
                    }

                    //计算年份数据 判断是否超过5个
                    if (yearDcit.Count > 0)
                    {
                        // Years are sorted newest first. With six or fewer years each one gets its
                        // own entry. With more than six, the five newest keep their own share and
                        // all older years are summed and added under key -1 when the oldest year
                        // is reached. E.g. seven years from 2015 to 2021 give 2021 to 2017
                        // separately, plus 2016 and 2015 together under -1.
                        var sortList = from pair in yearDcit orderby pair.Key descending select pair;
                        if (sortList != null && sortList.Count() > 0)
                        {
                            int outCount = 0;
                            bool IsOutCount = sortList.Count() > 6;
                            foreach (var item in sortList)
                            {
                                if (IsOutCount && PhotoYearStatsDict.Count > 4)
                                {
                                    outCount += item.Value;
                                    if (item.Key == sortList.Last().Key)
                                    {
                                        // The combined share is rounded like the single years: a
                                        // whole number above 1%, two decimals at or below 1%.
                                        PhotoYearStatsDict.Add(-1, Math.Round((double)outCount / totalPhotosTotal * 100, outCount / totalPhotosTotal > 0.01 ? 0 : 2));
                                    }
                                }
                                else
                                {
                                    // Percent of all photos, rounded to a whole number when the
                                    // share is above 1% and to two decimals otherwise; e.g. 350 of
                                    // 1000 gives 35 and 5 of 1000 gives 0.5.
                                    PhotoYearStatsDict.Add(item.Key, Math.Round((double)item.Value / totalPhotosTotal * 100, item.Value / totalPhotosTotal > 0.01 ? 0 : 2));
                                }
                            }
                        }
                    }

                    //计算最多的月份
                    if (maxPhotoMonthDict.Count > 0)
                    {
                        // Finds the month bucket with the most photos, keeping the first bucket
                        // enumerated when counts tie; MonthFrequency is then the total divided by
                        // the number of month buckets.
                        DateTime? maxPhotoMonthKey = null;
                        int maxValue = 0;
                        foreach (KeyValuePair<DateTime, int> maxPhotoMonthPair in maxPhotoMonthDict)
                        {
                            if (maxPhotoMonthKey == null || maxPhotoMonthPair.Value > maxValue)
                            {
                                maxPhotoMonthKey = maxPhotoMonthPair.Key;
                                maxValue = maxPhotoMonthPair.Value;
                            }
                        }

                        if (maxPhotoMonthKey != null)
                        {
                            // The key is the creation time of the first photo seen in that month,
                            // not the first day of the month, so consumers should use only its
                            // Year and Month.
                            PhotoMonthStatsDict.Add((DateTime)maxPhotoMonthKey, maxValue);
                        }

                        //平均每月照片数
                        MonthFrequency = (int)(totalPhotosTotal / maxPhotoMonthDict.Count);
                    }

                    //计算最多的一天
                    if (maxPhotoDayDict.Count > 0)
                    {
                        // Two rankings of the day buckets: one by photo count and one by how many
                        // items have ZKIND 1. LINQ ordering is stable, so ties go to the bucket
                        // enumerated first. Both queries are deferred, so each Count() or First()
                        // runs the sort again.
                        var photoList = from pair in maxPhotoDayDict orderby pair.Value.Count descending select pair;
                        var MaxShareCountList = from pair in maxPhotoDayDict
                                orderby pair.Value.FindAll(p => p.ZKIND == 1).Count
                                descending
                                select pair;
                        if (photoList != null && photoList.Count() > 0)
                        {
                            KeyValuePair<DateTime, List<PhotoStatsModel>> maxItem = photoList.First();
                            KeyValuePair<DateTime, List<PhotoStatsModel>> maxShareItem = MaxShareCountList.First();
                            if (maxItem.Value != null)
                            {
                                // The busiest day's photo count goes to the service and onto the
                                // timeline as MostPhoto, dated by the first photo of that day.
                                photoStats.most_photos_on_date = maxItem.Value.Count;
                                AddTimeLineList(PhotoTimelineTypeEnum.MostPhoto, maxItem.Value.Count, maxItem.Key);
                            }
                            if (maxShareItem.Value != null)
                            {
                                // The local TotalCount holds every ZKIND 1 item in the library and
                                // hides the property inside this block. The percent is that day's
                                // ZKIND 1 items over all of them, rounded to two places before
                                // scaling; e.g. 20 of 80 gives 0.25, shown as 25%.
                                var TotalCount = AllPhotoList.FindAll(p => p.ZKIND == 1);
                                var MaxShareCount = maxShareItem.Value.FindAll(p => p.ZKIND == 1);
                                // With no ZKIND 1 items in the library, no MostMovie entry is
                                // added here, and AnalysisServiceData later gives it a
                                // placeholder.
                                if (TotalCount != null && TotalCount.Count > 0 && MaxShareCount != null)
                                {
                                    string percentage = (Math.Round(MaxShareCount.Count / (double)TotalCount.Count, 2) * 100).ToString() + "%";
                                    AddTimeLineList(PhotoTimelineTypeEnum.MostMovie, MaxShareCount.Count, maxShareItem.Key, percentage);
                                }
                            }

                        }
                    }

                    //计算最多的时间段
                    if (maxPhotoTimeDict.Count > 0)
                    {
                        // Same maximum search over the time slots, with the first slot enumerated
                        // winning ties; None only marks that nothing has been chosen yet, because
                        // GetPhotoTimeTable never returns it.
                        PhotoTimeTableEnum timeKey = PhotoTimeTableEnum.None;
                        int maxValue = 0;
                        foreach (KeyValuePair<PhotoTimeTableEnum, int> maxPhotoDayPair in maxPhotoTimeDict)
                        {
                            if (timeKey == PhotoTimeTableEnum.None || maxPhotoDayPair.Value > maxValue)
                            {
                                timeKey = maxPhotoDayPair.Key;
                                maxValue = maxPhotoDayPair.Value;
                            }
                        }

                        if (timeKey != PhotoTimeTableEnum.None)
                        {
                            // Share of all photos in the busiest slot, rounded to two decimals
                            // before scaling; e.g. 300 of 1200 gives 0.25, stored as 25%.
                            TimeSpanToTotalPercent = (Math.Round(maxValue / totalPhotosTotal, 2) * 100).ToString() + "%";
                            PhotoTimeStats.Add(timeKey, maxValue);
                        }
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.TraceError("AnalysisPageOneData Exception:" + ex.ToString());
                }

            }
        }

        /// <summary>
        /// Walks AllPhotoList once and fills four tallies: counts per time slot, counts per month,
        /// photo lists per day, and counts per year. Month and day buckets are keyed by the full
        /// timestamp of the photo that opened them. Each photo therefore scans the existing keys
        /// for a matching year and month, or year, month and day, instead of doing a direct key
        /// lookup.
        /// </summary>
        private void AnalysisAllData(Dictionary<int, int> yearDcit, Dictionary<DateTime, int> maxPhotoMonthDict, Dictionary<DateTime, List<PhotoStatsModel>> maxPhotoDayDict, Dictionary<PhotoTimeTableEnum, int> maxPhotoTimeDict, ref DateTime startTime, ref DateTime endTime)
        {
            double totalPhotosTotal = AllPhotoList.Count;

            for (int i = 0; i < totalPhotosTotal; i++)
            {
                PhotoStatsModel item = AllPhotoList[i];
                // Only the first and last items set the range, which gives the true oldest and
                // newest dates only because the list is in ascending creation order.
                if (i == 0)
                {
                    startTime = item.CreateDateTime;
                }
                if (i == totalPhotosTotal - 1)
                {
                    endTime = item.CreateDateTime;
                }
                #region 分析24小时内数据

                PhotoTimeTableEnum dicKay = GetPhotoTimeTable(item.CreateDateTime.Hour);

                if (maxPhotoTimeDict.Count == 0)
                {
                    maxPhotoTimeDict.Add(dicKay, 1);
                }
                else if (maxPhotoTimeDict.ContainsKey(dicKay))
                {
                    maxPhotoTimeDict[dicKay] = maxPhotoTimeDict[dicKay] + 1;
                }
                else
                {
                    maxPhotoTimeDict.Add(dicKay, 1);
                }
                #endregion

                #region 分析月份最多的数据
                // Photos from the same month share one bucket whatever their day; e.g. a photo
                // from 3 March 10:00 opens the bucket keyed 3 March 10:00, and one from 28 March
                // adds to it without changing the key.
                if (maxPhotoMonthDict.Count == 0)
                {
                    maxPhotoMonthDict.Add(item.CreateDateTime, 1);
                }
                else
                {
                    DateTime? timeKey = null;
                    foreach (KeyValuePair<DateTime, int> pair in maxPhotoMonthDict)
                    {
                        if (pair.Key.Year == item.CreateDateTime.Year)
                        {
                            if (pair.Key.Month == item.CreateDateTime.Month)
                            {
                                timeKey = pair.Key;
                                break;
                            }
                        }
                    }
                    if (timeKey != null)
                    {
                        maxPhotoMonthDict[(DateTime)timeKey] = maxPhotoMonthDict[(DateTime)timeKey] + 1;
                    }
                    else
                    {
                        // A new key cannot collide with an existing one, since two equal
                        // timestamps would already match on year and month.
                        maxPhotoMonthDict.Add(item.CreateDateTime, 1);
                    }
                }
                #endregion

                #region 分析天数照片最多的数据
                // Day buckets keep the photos themselves rather than a count, because
                // AnalysisPageOneData later counts the ZKIND 1 items within the busiest day.
                if (maxPhotoDayDict.Count == 0)
                {
                    maxPhotoDayDict.Add(item.CreateDateTime, new List<PhotoStatsModel>() { item });
                }
                else
                {
                    DateTime? timeKey = null;
                    foreach (KeyValuePair<DateTime, List<PhotoStatsModel>> pair in maxPhotoDayDict)
                    {
                        if (pair.Key.Year == item.CreateDateTime.Year)
                        {
                            if (pair.Key.Month == item.CreateDateTime.Month)
                            {
                                if (pair.Key.Day == item.CreateDateTime.Day)
                                {
                                    timeKey = pair.Key;
                                    break;
                                }
                            }
                        }
                    }
                    if (timeKey != null)
                    {
                        maxPhotoDayDict[(DateTime)timeKey]?.Add(item);
                    }
                    else
                    {
                        maxPhotoDayDict.Add(item.CreateDateTime, new List<PhotoStatsModel>() { item });
                    }
                }
                #endregion

                #region 分析每年数据
                // Years are keyed by the plain year number, so ContainsKey is enough here, unlike
                // the timestamp-keyed month and day buckets.
                if (!yearDcit.ContainsKey(item.CreateDateTime.Year))
                {
                    yearDcit.Add(item.CreateDateTime.Year, 1);
                }
                else
                {
                    yearDcit[item.CreateDateTime.Year] = yearDcit[item.CreateDateTime.Year] + 1;
                }
                #endregion
            }
        }

        /// <summary>
        /// Maps an hour to one of eight slots: 23 to 1 LateNight, 2 to 4 Dawn, 5 and 6 Sunrise, 7
        /// to 10 Morning, 11 and 12 Noon, 13 to 16 Afternoon, 17 and 18 Evening, 19 to 22 Night.
        /// Values below 2 or from 23 up fall into LateNight, so every int lands in one branch.
        /// </summary>
        private PhotoTimeTableEnum GetPhotoTimeTable(int hour)
        {
            PhotoTimeTableEnum dicKey = PhotoTimeTableEnum.Morning;

            if (hour >= 23 || hour < 2)
            {
                dicKey = PhotoTimeTableEnum.LateNight;
            }
            else if (hour >= 2 && hour < 5)
            {
                dicKey = PhotoTimeTableEnum.Dawn;
            }
            else if ((hour >= 5 && hour < 7))
            {
                dicKey = PhotoTimeTableEnum.Sunrise;
            }
            else if (hour >= 7 && hour < 11)
            {
                dicKey = PhotoTimeTableEnum.Morning;
            }
            else if (hour >= 11 && hour < 13)
            {
                dicKey = PhotoTimeTableEnum.Noon;
            }
            else if (hour >= 13 && hour < 17)
            {
                dicKey = PhotoTimeTableEnum.Afternoon;
            }
            else if (hour >= 17 && hour < 19)
            {
                dicKey = PhotoTimeTableEnum.Evening;
            }
            else if (hour >= 19 && hour < 23)
            {
                dicKey = PhotoTimeTableEnum.Night;
            }
            return dicKey;
        }

        /// <summary>
        /// 解析服务器返回数据，于之前数据进行对比
        /// </summary>
        private void AnalysisServiceData(PhotoStatsRequest photoStats)
        {
            // Nothing is uploaded or fetched without device info or when no photos were counted;
            // the comparison values then stay as ClearData left them.
            if (_ipod?.DeviceInfo != null && TotalCount > 0)
            {
                photoStats.device_id = _ipod.DeviceInfo.SerialNumber;
                photoStats.total_photos = TotalCount;
                photoStats.photo_frequency = MonthFrequency;
                // Country and city totals are the numbers of merged location groups, and this
                // includes groups whose country or province could not be resolved.
                photoStats.number_of_countries = CountryPhotoList.Count;
                photoStats.number_of_cities = ProvincePhotoList.Count;
                // Uploads the totals and then asks for the comparison for the same device_id; a
                // null response leaves the exceed percentages, the timeline percentages and
                // PercentQueery unchanged.
                PhotoStatsService.UploadPhotoStatsData(photoStats);

                #region 远程数据处理
                PhotoStatsResponse serviceData = PhotoStatsService.GetPhotoStatsData(photoStats.device_id);
                if (serviceData != null)
                {
                    TotalExceedPercent = serviceData.total_photos_scale;
                    MonthExceedPercent = serviceData.photo_frequency_scale;
                    CountryExceedPercent = serviceData.number_of_countries_scale;
                    ProvinceExceedPercent = serviceData.number_of_cities_scale;

                    // Only the Earliest and MostPhoto timeline entries receive a percentage from
                    // the service; UpdateTimeLineList does nothing when that entry was never
                    // added.
                    UpdateTimeLineList(PhotoTimelineTypeEnum.Earliest, serviceData.earliest_date_scale);
                    UpdateTimeLineList(PhotoTimelineTypeEnum.MostPhoto, serviceData.most_photos_on_dates_scale);

                    // A new list is built on every response and filled in the fixed order that
                    // GetLowerIndex depends on; ConvertPercentage strips the sign, e.g. "85%"
                    // becomes 85.
                    PercentQueery = new List<double>();
                    PercentQueery.Add(ConvertPercentage(serviceData.total_photos_scale));
                    PercentQueery.Add(ConvertPercentage(serviceData.photo_frequency_scale));
                    PercentQueery.Add(ConvertPercentage(serviceData.number_of_countries_scale));
                    PercentQueery.Add(ConvertPercentage(serviceData.number_of_cities_scale));
                    PercentQueery.Add(ConvertPercentage(serviceData.earliest_date_scale));
                    PercentQueery.Add(ConvertPercentage(serviceData.most_photos_on_dates_scale));
                }
                #endregion

                // Any timeline type still missing after the photo and share analysis gets a
                // placeholder with Count -1 dated now, which AddTimeLineList places after every
                // entry with an earlier date.
                int[] values = Enum.GetValues(typeof(PhotoTimelineTypeEnum)) as int[];
                for (int i = 0; i < values.Length; i++)
                {
                    PhotoTimelineTypeEnum typeEnum = (PhotoTimelineTypeEnum)values[i];
                    if (PhotoTimeLineList.Find(p => p.TypeEnum == typeEnum) == null)
                    {
                        AddTimeLineList( typeEnum , -1 , DateTime.Now);
                    }
                }
            }

        }
        /// <summary>
        /// 去掉%
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private double ConvertPercentage(string str)
        {
            // Removes every % and parses the rest with the current culture; if that fails, it
            // parses the same text with the invariant culture instead. A null string also throws inside the catch,
            // which ends AnalysisServiceData, and LoadPhotoStats then logs the exception.
            double index = 0;
            try
            {
                index = Convert.ToDouble(str.Replace("%", ""));
            }
            catch (Exception)
            {
                index = Convert.ToDouble(str.Replace("%", ""), CultureInfo.InvariantCulture);
            }
            return index;
        }

        /// <summary>
        /// Inserts before the first entry with a later Date, so the list stays in ascending date
        /// order and an equal date goes after the existing entries. E.g. with entries dated 2015
        /// and 2020, a new 2018 entry lands at index 1. Duplicate types are not checked here.
        /// </summary>
        private void AddTimeLineList(PhotoTimelineTypeEnum typeEnum, int count, DateTime dateTime, string percentage = "")
        {
            int index = -1;
            PhotoTimelineModel cModel = new PhotoTimelineModel(typeEnum);
            cModel.Count = count;
            cModel.Date = dateTime;
            cModel.Percentage = percentage;
            for (int i = 0; i < PhotoTimeLineList.Count; i++)
            {
                if (PhotoTimeLineList[i].Date > cModel.Date)
                {
                    index = i;
                    break;
                }
            }
            if (index > -1)
            {
                PhotoTimeLineList.Insert(index, cModel);
            }
            else
            {
                PhotoTimeLineList.Add(cModel);
            }
        }

        /// <summary>
        /// Changes the percentage of the first entry of the given type only, replacing whatever
        /// AddTimeLineList stored.
        /// </summary>
        private void UpdateTimeLineList(PhotoTimelineTypeEnum typeEnum, string percentage = "")
        {
            PhotoTimelineModel stModel = PhotoTimeLineList.Find(p => p.TypeEnum == typeEnum);
            if (stModel != null)
            {
                stModel.Percentage = percentage;
            }
        }

        /// <summary>
        /// 从拍摄类型中除去爆照
        /// </summary>
        private void CheckBurst(List<PhotoStatsModel> photoList)
        {
            // Prunes burst frames from two lists at once: photoList, which is the burst bucket
            // being built, and AllPhotoList, the library used for every total. Frames from the two
            // lists are matched by Z_PK, because they are separate objects read by different
            // queries.
            if (photoList.Count > 0)
            {
                List<PhotoStatsModel> DelList = new List<PhotoStatsModel>();
                // Frames of one burst share a ZAVALANCHEUUID, so each group is one burst; GroupBy
                // keeps the source order inside a group, so frames stay in ascending date order.
                var result = photoList.GroupBy(p => p.ZAVALANCHEUUID); //分组
                // Each group ends in one of four ways. If every frame has pick type 8, 12 or 44,
                // the group leaves photoList but stays in AllPhotoList. Otherwise the pick is the
                // first frame with type 52 or 16, or else the first frame of a multi-frame group,
                // and a lone frame without such a type is kept in both lists. A hidden or trashed
                // pick removes the whole group from both lists. A visible pick keeps every frame
                // in photoList and only the pick in AllPhotoList.
                foreach (var poc in result)
                {
                    //人工爆照类型
                    //8[ZAVALANCHEPICKTYPE]=`为最佳照片中一张(音乐)
                    //12[ZAVALANCHEPICKTYPE]=`为最佳照片中一张(单色)
                    //44[ZAVALANCHEPICKTYPE]=`为最佳照片中一张(比赛)
                    //52[ZAVALANCHEPICKTYPE]=`为我的最佳照片
                    PhotoStatsModel nomanModel = poc.FirstOrDefault(p => p.ZAVALANCHEPICKTYPE != 8 && p.ZAVALANCHEPICKTYPE != 12 && p.ZAVALANCHEPICKTYPE != 44);
                    //自动爆照全部照片都是自动，当人工爆照类型都不存在，则是自动爆照
                    if (nomanModel != null)
                    {
                        //手动爆照类型
                        //52[ZAVALANCHEPICKTYPE]=`为我的最佳照片
                        //16[ZAVALANCHEPICKTYPE]=`为我选择的所有照片
                        PhotoStatsModel pickTypeModel = poc.FirstOrDefault(p => p.ZAVALANCHEPICKTYPE == 52 || p.ZAVALANCHEPICKTYPE == 16);
                        //如果不存在手动爆照类型，且照片数大于1，则取第一张作为最佳照片
                        if (pickTypeModel == null)
                        {
                            // A single-frame group without pick type 52 or 16 is left in both
                            // lists unchanged.
                            if (poc.ToList().Count <= 1)
                            {
                                continue;
                            }
                            // The earliest frame becomes the pick, because rows arrive in
                            // ZDATECREATED order and grouping keeps that order.
                            pickTypeModel = poc.First();
                        }
                        // ZHIDDEN and ZTRASHEDSTATE are read as -1 when null, so only an explicit
                        // 1 on the pick drops the whole burst.
                        if (pickTypeModel.ZHIDDEN == 1 || pickTypeModel.ZTRASHEDSTATE == 1)//如果为最佳照片是隐藏或者删除的，则爆照的显示都不显示
                        {
                            foreach (PhotoStatsModel photoModel in poc.ToList())
                            {
                                // A frame that AllPhotoList never held, for instance one left out
                                // by GetAllQuerySql's filters, is skipped here but still queued
                                // for removal from photoList.
                                PhotoStatsModel areModel = AllPhotoList.Find(p => p.Z_PK == photoModel.Z_PK);
                                if (areModel != null)
                                {
                                    AllPhotoList.Remove(areModel);
                                }
                                DelList.Add(photoModel);
                            }
                        }
                        else
                        {
                            //爆照都是正常，则显示一张为最佳照片,除去其他的
                            foreach (PhotoStatsModel photoModel in poc.ToList())
                            {
                                // E.g. a 10-frame burst with a visible pick leaves 1 frame in
                                // AllPhotoList, and all 10 frames stay in the burst bucket.
                                if (pickTypeModel.Z_PK != photoModel.Z_PK)
                                {
                                    PhotoStatsModel areModel = AllPhotoList.Find(p => p.Z_PK == photoModel.Z_PK);
                                    if (areModel != null)
                                    {
                                        AllPhotoList.Remove(areModel);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The all-auto case removes the group from the burst bucket only; its
                        // frames stay in AllPhotoList and count toward the totals.
                        foreach (PhotoStatsModel photoModel in poc.ToList())
                        {
                            DelList.Add(photoModel);
                        }
                        continue;
                    }

                }
                //删除多余的
                if (DelList.Count > 0)
                {
                    // DelList items were taken from photoList itself, so each one is found and
                    // removed; removal waits until every group has been decided.
                    foreach (PhotoStatsModel reItem in DelList)
                    {
                        if (photoList.IndexOf(reItem) > -1)
                        {
                            photoList.Remove(reItem);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 解析照片数据分类
        /// </summary>
        private void ReadPhotoData()
        {
            try
            {
                // One command object serves every kind query, and each reader is disposed before
                // the next CommandText is set; GetPeopleList and LoadLoacationList open their own
                // commands.
                using (SQLiteCommand command = new SQLiteCommand(_photoConnection))
                {
                    #region 除其他外的类型
                    // Builds one bucket per CustomerTypeEnum value. People and Location fill their
                    // own lists, and every other value goes through GetQuerySql. A kind with SQL
                    // always gets a bucket, even an empty one. A kind without SQL gets an empty
                    // bucket only if GetQuerySql left isAdd true, which happens when its builder
                    // has no query for this OS version.
                    int[] values = Enum.GetValues(typeof(CustomerTypeEnum)) as int[];
                    for (int i = 0; i < values.Length; i++)
                    {
                        CustomerTypeEnum cType = (CustomerTypeEnum)values[i];

                        List<PhotoStatsModel> photoList = new List<PhotoStatsModel>();

                        if (cType == CustomerTypeEnum.People)
                        {
                            // GetPeopleList returns a new list, which replaces _peoplePhotoList
                            // through the setter; the percentage step below reads the same new
                            // list.
                            List<PeoplePhotoModel> peopleList = GetPeopleList();
                            PeoplePhotoList = peopleList;
                        }
                        else if (cType == CustomerTypeEnum.Location)
                        {
                            // Fills CountryPhotoList and ProvincePhotoList; Location adds nothing
                            // to the kind buckets.
                            LoadLoacationList();
                        }
                        else
                        {
                            bool isAdd = true;
                            string strSql = GetQuerySql(cType, ref isAdd);
                            if (!string.IsNullOrEmpty(strSql))
                            {
                                command.CommandText = strSql;
                                using (SQLiteDataReader reader = command.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        try
                                        {
                                            PhotoStatsModel photoModel = new PhotoStatsModel();

                                            photoModel.Z_PK = reader["Z_PK"] != DBNull.Value ? Convert.ToInt32(reader["Z_PK"]) : -1; //id
                                            // The timestamp is read by ordinal 1, which matches
                                            // the Z_PK, ZDATECREATED order every builder puts at
                                            // the start of its select list.
                                            if (!reader.IsDBNull(1))
                                            {
                                                photoModel.ZDATECREATED = reader.GetDecimal(1);//创建时间戳
                                                photoModel.CreateDateTime = GetDate(photoModel.ZDATECREATED, false);//创建时间
                                            }

                                            // Only GetBurstSql selects these four columns; reading
                                            // them by name for any other kind would throw and drop
                                            // every row in the catch below.
                                            if (cType == CustomerTypeEnum.PhotoBursts)//照片类型为爆照时才获取下面的值
                                            {
                                                photoModel.ZAVALANCHEPICKTYPE = reader["ZAVALANCHEPICKTYPE"] != DBNull.Value ? Convert.ToInt32(reader["ZAVALANCHEPICKTYPE"]) : -1;
                                                photoModel.ZAVALANCHEUUID = reader["ZAVALANCHEUUID"] != DBNull.Value ? reader["ZAVALANCHEUUID"].ToString() : "";
                                                photoModel.ZHIDDEN = reader["ZHIDDEN"] != DBNull.Value ? Convert.ToInt32(reader["ZHIDDEN"]) : -1;
                                                photoModel.ZTRASHEDSTATE = reader["ZTRASHEDSTATE"] != DBNull.Value ? Convert.ToInt32(reader["ZTRASHEDSTATE"]) : -1;
                                            }
                                            photoList.Add(photoModel);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }
                                PhotoStatsTypeModel pocModel = new PhotoStatsTypeModel();
                                if (cType == CustomerTypeEnum.PhotoBursts)
                                {
                                    // Pruning runs before insertion so the bucket's position
                                    // reflects its pruned count; it also removes frames from
                                    // AllPhotoList, which is why TotalCount is taken after this
                                    // method.
                                    CheckBurst(photoList);
                                }
                                pocModel.PhotoType = cType;
                                pocModel.PhotoList = photoList;
                                InsertStatsTypeList(pocModel);
                            }
                            else if (isAdd)
                            {
                                //没有查询语句的类型也返回空列表
                                PhotoStatsTypeModel pocModel = new PhotoStatsTypeModel();
                                pocModel.PhotoType = cType;
                                pocModel.PhotoList = photoList;
                                InsertStatsTypeList(pocModel);
                            }
                        }
                    }

                    #endregion
                }

                #region 计算拍摄类型所占比例

                // maxPhotoCount is the first bucket's size, the largest because
                // InsertStatsTypeList keeps descending order. The local TotalCount adds up every
                // bucket's size, so a photo matched by two kinds counts twice. E.g. buckets of 50,
                // 30 and 20 give 50 of 100, rounded to 0.5 and stored as 50.
                if (_photoStatsList.Count > 0)
                {
                    int maxPhotoCount = 0;
                    int TotalCount = 0;
                    for (int i = 0; i < _photoStatsList.Count; i++)
                    {
                        int Count = _photoStatsList[i].PhotoList.Count;
                        if (i == 0)
                        {
                            maxPhotoCount = Count;
                        }
                        TotalCount += Count;
                    }

                    if (maxPhotoCount > 0)
                    {
                        // Stored without a % sign, unlike PeoplePhotoToTotalPercent and the other
                        // percentages built in this class.
                        PhotoTypeToTotalPercent = (Math.Round((double)maxPhotoCount / (double)TotalCount, 2) * 100).ToString();
                    }
                }

                #endregion

                #region 计算人脸类型所占比例
                // Adds up every person's photo count and divides by the pruned AllPhotoList count,
                // so a photo showing two people counts twice; e.g. 300 tagged photos in a library
                // of 1200 give 0.25, stored as 25%.
                if (_peoplePhotoList.Count > 0)
                {
                    int pTotal = 0;
                    _peoplePhotoList.ForEach(p =>
                    {
                        pTotal += p.PhotoList.Count;
                    });
                    PeoplePhotoToTotalPercent = (Math.Round(pTotal / (double)AllPhotoList.Count, 2) * 100).ToString() + "%";
                }
                #endregion
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("ReadPhotoData Exception:" + ex.ToString());
            }
        }

        /// <summary>
        /// 插入列表
        /// </summary>
        /// <param name="photoStatsType"></param>
        private void InsertStatsTypeList(PhotoStatsTypeModel photoStatsType)
        {
            // The new bucket goes before the first bucket with fewer photos, so the list stays in
            // descending count order and equal counts keep their arrival order; e.g. sizes [30,
            // 20, 5] plus a new 20 give [30, 20, 20, 5].
            int index = -1;
            for (int i = 0; i < _photoStatsList.Count; i++)
            {
                if (_photoStatsList[i].PhotoList.Count < photoStatsType.PhotoList.Count)
                {
                    index = i;
                    break;
                }
            }
            if (index > -1)
            {
                _photoStatsList.Insert(index, photoStatsType);
            }
            else
            {
                _photoStatsList.Add(photoStatsType);
            }
        }

        /// <summary>
        /// 获取所有照片Sql
        /// </summary>
        /// <returns></returns>
        private string GetAllQuerySql()
        {
            // Picks the full-library query by major version: 5, 6 and 7, and 8 upward each get
            // their own text, and any other version gets an empty string. The 8 test must stay
            // ahead of the 6 test. From 8 on, trashed rows are excluded, and hidden rows are kept
            // only when their burst pick type is 52 or 16.
            string strSql = "";
            // Column order Z_PK, ZDATECREATED, ZKIND is relied on by the ordinal read in
            // ReadAllPhotoStatsData.
            string queryPublic = "a.Z_PK,a.ZDATECREATED,a.ZKIND";
            if (this.currentVersion.Major == 5)
            {
                strSql += @"select {0}
                                        FROM ZGENERICASSET as a 
                                        left join ZADDITIONALASSETATTRIBUTES b
                                        ON a.zadditionalattributes=b.Z_PK 
                                        where ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL order by ZDATECREATED";
            }
            else if (this.currentVersion.Major >= 8)
            {
                strSql += @"SELECT  {0}
                                            FROM " + AssetTable + @" as a 
                                            left join ZADDITIONALASSETATTRIBUTES b
                                            ON a.zadditionalattributes=b.Z_PK WHERE ZSAVEDASSETTYPE in (3,6,256) AND ZTRASHEDSTATE=0 AND ( ZAVALANCHEPICKTYPE in(52,16) or ZHIDDEN = 0 ) ORDER BY ZDATECREATED ";
            }
            else if (this.currentVersion.Major >= 6)
            {
                strSql += @"SELECT  {0}
                                            FROM " + AssetTable + @" as a 
                                            left join ZADDITIONALASSETATTRIBUTES b
                                            ON a.zadditionalattributes=b.Z_PK WHERE ZSAVEDASSETTYPE in (3,6,256) order by ZDATECREATED ";
            }
            if (!string.IsNullOrEmpty(strSql))
            {
                // string.Format fills {0} with the column list, so the SQL text must contain no
                // other braces.
                strSql = string.Format(strSql, queryPublic);
            }
            return strSql;
        }

        /// <summary>
        /// Maps a kind to its SQL builder. Kinds loaded elsewhere or not queried set isAdd to
        /// false, so ReadPhotoData adds no bucket for them. Kinds with a builder leave isAdd true,
        /// so an empty builder result still produces an empty bucket.
        /// </summary>
        private string GetQuerySql(CustomerTypeEnum photoType, ref bool isAdd)
        {
            string strSql = "";
            string queryPublic = "a.Z_PK,a.ZDATECREATED,a.ZKIND";
            switch (photoType)
            {
                case CustomerTypeEnum.Other:
                    isAdd = false;
                    break;
                case CustomerTypeEnum.PhotoVideo:
                    strSql = GetPhotoVideoSql(queryPublic);
                    break;
                case CustomerTypeEnum.PhotoTimeLapse:
                    strSql = GetPhotoTimeLapseSql(queryPublic);
                    break;
                case CustomerTypeEnum.Panoramas:
                    strSql = GetPanoramasSql(queryPublic);
                    break;
                case CustomerTypeEnum.SlowMovie:
                    strSql = GetSlowMovieSql(queryPublic);
                    break;
                case CustomerTypeEnum.LivePhoto:
                    strSql = GetLivePhotoSql(queryPublic);
                    break;
                case CustomerTypeEnum.PhotoBursts:
                    strSql = GetBurstSql(queryPublic);
                    break;
                case CustomerTypeEnum.Screenshot:
                    strSql = GetScreenshotSql(queryPublic);
                    break;
                case CustomerTypeEnum.Selfies:
                    strSql = GetSelfiesSql(queryPublic);
                    break;
                case CustomerTypeEnum.Location:
                    isAdd = false;
                    break;
                case CustomerTypeEnum.Favorite:
                    isAdd = false;
                    break;
                case CustomerTypeEnum.Slofie:
                    strSql = GetSlofieSql(queryPublic);
                    break;
                case CustomerTypeEnum.Portrait:
                    strSql = GetPortraitSql(queryPublic);
                    break;
                case CustomerTypeEnum.Animated:
                    strSql = GetAnimatedSql(queryPublic);
                    break;
                case CustomerTypeEnum.RecentlyDeleted:
                    isAdd = false;
                    break;
                case CustomerTypeEnum.People:
                    isAdd = false;
                    break;
                case CustomerTypeEnum.PhotoStream:
                    isAdd = false;
                    break;
                case CustomerTypeEnum.Hidden:
                    isAdd = false;
                    break;
                case CustomerTypeEnum.ScreeenRecording:
                    strSql = GetScreeenRecordingSql(queryPublic);
                    break;
                default:
                    isAdd = false;
                    break;
            }
            return strSql;
        }

        /// <summary>
        /// 获取实况照片Sql
        /// </summary>
        /// <param name="flied"></param>
        /// <returns></returns>
        private string GetLivePhotoSql(string flied)
        {
            // Builds a query only from 9.0.0 on. It selects ZKINDSUBTYPE 2 assets that are not
            // trashed, not hidden and not saved type 4. When ZSIDECARFILE exists, each asset must
            // also have a sidecar row with a file name, so an asset with several such rows appears
            // once per row.
            string strSql = "";
            if (this.currentVersion >= new Version("9.0.0"))
            {
                if (CheckTableNameisExist("ZSIDECARFILE"))
                {
                    strSql = "select {0} FROM " + AssetTable + @" as a, ZADDITIONALASSETATTRIBUTES b,ZSIDECARFILE as c
                               ON a.zadditionalattributes=b.Z_PK
                                    WHERE  a.Z_PK=c.ZASSET AND a.zadditionalattributes=b.Z_PK and ZDIRECTORY IS NOT NULL AND c.ZFILENAME IS NOT NULL and a.ZKINDSUBTYPE=2 and a.ZSAVEDASSETTYPE!=4 AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
                }
                else
                {
                    strSql = "select {0} FROM " + AssetTable + @" as a, ZADDITIONALASSETATTRIBUTES b
                               ON a.zadditionalattributes=b.Z_PK
                                    WHERE a.zadditionalattributes=b.Z_PK and ZDIRECTORY IS NOT NULL and a.ZKINDSUBTYPE=2 and a.ZSAVEDASSETTYPE!=4 AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
                }
            }
            if (!string.IsNullOrEmpty(strSql))
            {
                strSql = string.Format(strSql, flied);
            }
            return strSql;
        }

        /// <summary>
        /// 获取延时摄影Sql
        /// </summary>
        /// <param name="flied"></param>
        /// <returns></returns>
        private string GetPhotoTimeLapseSql(string flied)
        {
            // From 9.0.0 the query uses AssetTable and excludes trashed and hidden assets. On 8.x
            // it reads ZGENERICASSET without those filters. Below 8 it returns an empty string.
            // Every branch filters on ZKIND 1 and ZKINDSUBTYPE 102.
            string strSql = "";
            if (this.currentVersion >= new Version("9.0.0"))
            {
                strSql = "select {0} FROM " + AssetTable + @"  as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                               where ZKIND = 1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND ZKINDSUBTYPE=102 AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
            }
            else if (this.currentVersion.Major > 7)
            {
                strSql = @"select {0} FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and ZKINDSUBTYPE=102 order by ZDATECREATED";
            }
            if (!string.IsNullOrEmpty(strSql))
            {
                strSql = string.Format(strSql, flied);
            }
            return strSql;
        }

        /// <summary>
        /// 获取全景Sql
        /// </summary>
        /// <param name="flied"></param>
        /// <returns></returns>
        private string GetPanoramasSql(string flied)
        {
            // All branches select ZKINDSUBTYPE 1. Major 7 reads ZGENERICASSET with no state
            // filters, 9.0.0 and later read AssetTable, and the rest of 8.x read ZGENERICASSET
            // with trashed and hidden excluded. Anything below 7 gets an empty string. The 9.0.0
            // test must stay ahead of the 8.0.0 test.
            string strSql = "";
            if (this.currentVersion.Major == 7)
            {
                strSql = "select {0} FROM ZGENERICASSET as a \r\n" +
                 "                                left join ZADDITIONALASSETATTRIBUTES b\r\n" +
                 "                                ON a.zadditionalattributes=b.Z_PK\r\n" +
                 "                                where ZKINDSUBTYPE=1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL order by ZDATECREATED";
            }
            else if (this.currentVersion >= new Version("9.0.0"))
            {
                strSql = "select {0} FROM " + AssetTable + @"  as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKINDSUBTYPE=1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND ZTRASHEDSTATE=0 and ZHIDDEN=0 order by ZDATECREATED";
            }
            else if (this.currentVersion >= new Version("8.0.0"))
            {
                strSql = "select {0} FROM ZGENERICASSET as a \r\n" +
                "                                left join ZADDITIONALASSETATTRIBUTES b\r\n" +
                "                                ON a.zadditionalattributes=b.Z_PK\r\n" +
                "                                where ZKINDSUBTYPE=1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND ZTRASHEDSTATE=0 and ZHIDDEN=0 order by ZDATECREATED";
            }
            if (!string.IsNullOrEmpty(strSql))
            {
                strSql = string.Format(strSql, flied);
            }
            return strSql;
        }

        /// <summary>
        /// 获取慢动作Sql
        /// </summary>
        /// <param name="flied"></param>
        /// <returns></returns>
        private string GetSlowMovieSql(string flied)
        {
            // Same version split as GetPhotoTimeLapseSql: AssetTable with trashed and hidden
            // excluded from 9.0.0, ZGENERICASSET without those filters on 8.x, and nothing below.
            // The filter is ZKIND 1 with ZKINDSUBTYPE 101.
            string strSql = "";
            if (this.currentVersion >= new Version("9.0.0"))
            {
                strSql = "select {0} FROM " + AssetTable + @"  as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and ZKINDSUBTYPE=101 AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
            }
            else if (this.currentVersion.Major > 7)
            {
                strSql = @"select {0} FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and ZKINDSUBTYPE=101 order by ZDATECREATED";
            }
            if (!string.IsNullOrEmpty(strSql))
            {
                strSql = string.Format(strSql, flied);
            }
            return strSql;
        }

        /// <summary>
        /// Selects ZKIND 1 rows. The branches test 5, then 8 and above, then 6 and 7, so the 8 test
        /// must come before the 6 test. Other majors get an empty string and, through isAdd, an
        /// empty bucket.
        /// </summary>
        private string GetPhotoVideoSql(string flied)
        {
            string strSql = "";
            if (this.currentVersion.Major == 5)
            {
                strSql = "select {0}\r\n" +
                                        "                                        FROM ZGENERICASSET as a \r\n" +
                                        "                                        left join ZADDITIONALASSETATTRIBUTES b\r\n" +
                                        "                                        ON a.zadditionalattributes=b.Z_PK \r\n" +
                                        "                                        where ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND a.ZKIND = 1 order by ZDATECREATED";
            }
            else if (this.currentVersion.Major >= 8)
            {
                strSql = "select {0} FROM " + AssetTable + @"  as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL and zsavedassettype!=4 and ZFILENAME IS NOT NULL AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
            }
            else if (this.currentVersion.Major >= 6)
            {
                strSql = "SELECT  {0}\r\n" +
                                            "                                            FROM ZGENERICASSET as a \r\n" +
                                            "                                            left join ZADDITIONALASSETATTRIBUTES b\r\n" +
                                            "                                            ON a.zadditionalattributes=b.Z_PK WHERE ZSAVEDASSETTYPE in (3,6,256) AND a.ZKIND = 1 order by ZDATECREATED ";
            }

            if (!string.IsNullOrEmpty(strSql))
            {
                strSql = string.Format(strSql, flied);
            }
            return strSql;
        }

        /// <summary>
        /// Replaces the caller's column list with one that adds ZHIDDEN, ZTRASHEDSTATE,
        /// ZAVALANCHEPICKTYPE and ZAVALANCHEUUID, the columns ReadPhotoData and CheckBurst read for
        /// this kind. Hidden frames are not filtered out, so CheckBurst can see a hidden pick.
        /// Trashed frames and saved type 256 are excluded. Below major 8 no query is built.
        /// </summary>
        private string GetBurstSql(string flied)
        {
            string strSql = "";
            if (this.currentVersion.Major >= 8)
            {
                flied = "a.Z_PK,a.ZDATECREATED,a.ZKIND,ZHIDDEN,ZTRASHEDSTATE,ZAVALANCHEPICKTYPE,ZAVALANCHEUUID";
                strSql = "select {0} FROM " + AssetTable + @"  as a, ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and a.ZAVALANCHEUUID is Not NULL AND ZTRASHEDSTATE=0 AND ZSAVEDASSETTYPE != 256 order by ZDATECREATED";
            }
            if (!string.IsNullOrEmpty(strSql))
            {
                strSql = string.Format(strSql, flied);
            }
            return strSql;
        }

        /// <summary>
        /// Built only from 9.3.0; it selects ZKINDSUBTYPE 10 assets that are neither trashed nor
        /// hidden, and older versions get an empty bucket.
        /// </summary>
        private string GetScreenshotSql(string flied)
        {
            string strSql = "";
            if (this.currentVersion >= new Version("9.3.0"))
            {
                strSql = "select {0} FROM " + AssetTable + @"  as a, ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and ZKINDSUBTYPE=10 AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
            }
            if (!string.IsNullOrEmpty(strSql))
            {
                strSql = string.Format(strSql, flied);
            }
            return strSql;
        }

        /// <summary>
        /// Built only from 9.3.0; it filters on ZCAMERACAPTUREDEVICE 1 in
        /// ZADDITIONALASSETATTRIBUTES and excludes trashed and hidden assets.
        /// </summary>
        private string GetSelfiesSql(string flied)
        {
            string strSql = "";
            if (this.currentVersion >= new Version("9.3.0"))
            {
                strSql = "select {0} FROM " + AssetTable + @"  as a, ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and b.ZCAMERACAPTUREDEVICE = 1 AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
            }
            if (!string.IsNullOrEmpty(strSql))
            {
                strSql = string.Format(strSql, flied);
            }
            return strSql;
        }

        /// <summary>
        /// From 9.0.0 it requires ZKIND 1, ZKINDSUBTYPE 101 and ZCAMERACAPTUREDEVICE 1, and
        /// excludes trashed and hidden assets. On 8.x it reads ZGENERICASSET with ZKIND 1 and
        /// ZKINDSUBTYPE 101 only. Below 8 it returns an empty string.
        /// </summary>
        private string GetSlofieSql(string flied)
        {
            string strSql = "";
            if (this.currentVersion >= new Version("9.0.0"))
            {
                strSql = "select {0} FROM " + AssetTable + @"  as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL AND b.ZCAMERACAPTUREDEVICE = 1 AND ZFILENAME IS NOT NULL and ZKINDSUBTYPE=101 AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
            }
            else if (this.currentVersion.Major > 7)
            {
                strSql = @"select {0} FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and ZKINDSUBTYPE=101 order by ZDATECREATED";
            }
            if (!string.IsNullOrEmpty(strSql))
            {
                strSql = string.Format(strSql, flied);
            }
            return strSql;
        }

        /// <summary>
        /// Built only from 10.1.0; it selects assets whose ZDEPTHSTATES is 2 and that are neither
        /// trashed nor hidden.
        /// </summary>
        private string GetPortraitSql(string flied)
        {
            string strSql = "";
            if (this.currentVersion >= new Version("10.1.0"))
            {
                strSql = "select {0} FROM " + AssetTable + @"  as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where  ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and a.ZDEPTHSTATES=2 AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
            }

            if (!string.IsNullOrEmpty(strSql))
            {
                strSql = string.Format(strSql, flied);
            }
            return strSql;
        }

        /// <summary>
        /// Built only from 11.0.0; it selects assets whose ZPLAYBACKSTYLE is 2 and that are neither
        /// trashed nor hidden.
        /// </summary>
        private string GetAnimatedSql(string flied)
        {
            string strSql = "";
            if (this.currentVersion >= new Version("11.0.0"))
            {
                strSql = "select {0} FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where  ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND a.ZPLAYBACKSTYLE=2 and ZTRASHEDSTATE=0 and ZHIDDEN=0 order by ZDATECREATED";
            }

            if (!string.IsNullOrEmpty(strSql))
            {
                strSql = string.Format(strSql, flied);
            }
            return strSql;
        }

        /// <summary>
        /// Needs both a ZKINDSUBTYPE column in AssetTable and version 7.0 or later. The schema
        /// check runs first, so it touches the database even on older devices. Unlike the other
        /// kinds this query has no trashed, hidden or file-name filters, so such rows are counted
        /// too.
        /// </summary>
        private string GetScreeenRecordingSql(string flied)
        {
            string strSql = "";
            if (CheckTableFieldIsExist(AssetTable, "ZKINDSUBTYPE") && this.currentVersion >= new Version("7.0"))
            {
                strSql = "select {0} FROM " + AssetTable + @"  as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKINDSUBTYPE = 103 order by ZDATECREATED";
            }
            if (!string.IsNullOrEmpty(strSql))
            {
                strSql = string.Format(strSql, flied);
            }
            return strSql;
        }

        /// <summary>
        /// 获取人脸分群列表
        /// </summary>
        /// <returns></returns>
        private List<PeoplePhotoModel> GetPeopleList()
        {
            // Runs only when ZFACECROP has a ZPERSON column, with the table named first as in the
            // other CheckTableFieldIsExist calls. Every ZPERSON row with ZMANUALORDER other than
            // -1 and ZFACECOUNT of at least 1 becomes an entry. Its photos come from
            // GetPeoplePhotoList, and entries are kept in descending photo count. A failure is
            // logged and the people collected so far are returned.
            List<PeoplePhotoModel> peopleList = new List<PeoplePhotoModel>();
            try
            {
                if (CheckTableFieldIsExist("ZFACECROP", "ZPERSON"))
                {
                    using (SQLiteCommand command = new SQLiteCommand(_photoConnection))
                    {
                        command.CommandText = "select Z_PK,ZFULLNAME from ZPERSON WHERE ZMANUALORDER !=-1 AND ZFACECOUNT >=1";
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                PeoplePhotoModel peopleModel = new PeoplePhotoModel();

                                int zpk = reader["Z_PK"] != DBNull.Value ? Convert.ToInt32(reader["Z_PK"]) : -1; //id
                                peopleModel.Z_PK = zpk;
                                // A null ZFULLNAME gives an empty Title, and such a person is
                                // still listed.
                                peopleModel.Title = reader["ZFULLNAME"] != DBNull.Value ? reader["ZFULLNAME"].ToString() : "";
                                // Runs one extra query per person while the person reader is still
                                // open on the same connection.
                                peopleModel.PhotoList = GetPeoplePhotoList(zpk);
                                InsertPeopleList(peopleList, peopleModel);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("GetPeopleList Exception:" + ex.ToString());
            }
            return peopleList;
        }

        /// <summary>
        /// 获取相册照片列表
        /// </summary>
        /// <param name="zpk"></param>
        /// <returns></returns>
        private List<PhotoStatsModel> GetPeoplePhotoList(int zpk)
        {
            // Selects assets that ZDETECTEDFACE links to this person with ZASSETVISIBLE 1, have
            // file data and are not trashed, newest first. A row with a null date passes -1 to
            // GetDate. Without a ZPERSON column in ZDETECTEDFACE the list stays empty. Exceptions
            // are not caught here, so they end GetPeopleList's loop through its catch.
            List<PhotoStatsModel> photoList = new List<PhotoStatsModel>();
            using (SQLiteCommand command = new SQLiteCommand(_photoConnection))
            {
                if (CheckTableFieldIsExist("ZDETECTEDFACE", "ZPERSON"))
                {
                    command.CommandText = "select a.Z_PK,a.ZDATECREATED FROM " + AssetTable + @"  as a where ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and a.z_pk in (select zasset from ZDETECTEDFACE where ZPERSON=" + zpk + " and ZASSETVISIBLE=1) and ZTRASHEDSTATE != 1 order by ZDATECREATED DESC";

                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            PhotoStatsModel photoModel = new PhotoStatsModel();

                            photoModel.Z_PK = reader["Z_PK"] != DBNull.Value ? Convert.ToInt32(reader["Z_PK"]) : -1; //id
                            decimal dateTime = -1;
                            if (!reader.IsDBNull(1))
                            {
                                dateTime = reader.GetDecimal(1);
                            }
                            photoModel.ZDATECREATED = dateTime;//创建时间戳
                            photoModel.CreateDateTime = GetDate(dateTime, false);//创建时间
                            photoList.Add(photoModel);
                        }
                    }
                }
            }
            return photoList;
        }

        /// <summary>
        /// 插入人脸列表
        /// </summary>
        /// <param name="peopleList"></param>
        /// <param name="people"></param>
        private void InsertPeopleList(List<PeoplePhotoModel> peopleList, PeoplePhotoModel people)
        {
            // Same ordering rule as InsertStatsTypeList: the person goes before the first one with
            // fewer photos, so the list stays in descending count and ties keep their arrival
            // order.
            int index = -1;
            for (int i = 0; i < peopleList.Count; i++)
            {
                if (peopleList[i].PhotoList.Count < people.PhotoList.Count)
                {
                    index = i;
                    break;
                }
            }
            if (index > -1)
            {
                peopleList.Insert(index, people);
            }
            else
            {
                peopleList.Add(people);
            }
        }

        /// <summary>
        /// 地点相册排序
        /// </summary>
        private void LoadLoacationList()
        {
            // Three steps: read moments that carry a location, resolve a country and province for
            // each, then merge them by country and by province. Moments are queried only for
            // versions strictly above 10.0.0. Otherwise the list stays empty, and
            // MergeLocationList then leaves both location lists empty.
            List<LocationPhotoModel> locationList = new List<LocationPhotoModel>();

            #region 1.精确的拍摄地点
            /*
             1，取拍摄地点1:首先取第一张的经纬度是否存在，如果存在，则取取所有分地增的经纬度(ZLATITUDE!=-180000000.0 AND ZLONGITUDE!=-180000000.0)，反向解析出国家省份，按省份进行分组。
             */
            bool existLat = CheckTableFieldIsExist("ZMOMENT", "ZAPPROXIMATELATITUDE");
            // With or without ZREVERSELOCATIONDATA, the numeric latitude and longitude columns are
            // preferred over the encoded location blob. The -180 filters drop moments whose
            // coordinates hold that value.
            bool existLoaction = CheckTableFieldIsExist("ZMOMENT", "ZAPPROXIMATELOCATIONDATA");
            if (this.currentVersion > new Version("10.0.0"))
            {
                try
                {
                    string strSql = "";

                    if (CheckTableFieldIsExist("ZMOMENT", "ZREVERSELOCATIONDATA"))
                    {

                        if (existLat)
                        {
                            strSql = @"SELECT  Z_PK,ZCACHEDCOUNT,ZSTARTDATE,ZTITLE,ZAPPROXIMATELATITUDE,ZAPPROXIMATELONGITUDE,ZREVERSELOCATIONDATA
                                            FROM ZMOMENT as M
                                            WHERE ZAPPROXIMATELATITUDE != -180 and ZAPPROXIMATELONGITUDE != -180";
                        }
                        else if (existLoaction)
                        {
                            strSql = @"SELECT  Z_PK,ZCACHEDCOUNT,ZSTARTDATE,ZTITLE,ZAPPROXIMATELOCATIONDATA,ZREVERSELOCATIONDATA
                                            FROM ZMOMENT as M
                                            WHERE  ZAPPROXIMATELOCATIONDATA is not Null";
                        }

                    }
                    else if (existLat)
                    {
                        strSql = @"SELECT  Z_PK,ZCACHEDCOUNT,ZSTARTDATE,ZTITLE,ZAPPROXIMATELATITUDE,ZAPPROXIMATELONGITUDE
                                            FROM ZMOMENT
                                            WHERE ZAPPROXIMATELATITUDE != -180 and ZAPPROXIMATELONGITUDE != -180";
                    }
                    else if (existLoaction)
                    {
                        strSql = @"SELECT  Z_PK,ZCACHEDCOUNT,ZSTARTDATE,ZTITLE,ZAPPROXIMATELOCATIONDATA                                         
                                            FROM ZMOMENT as M
                                            WHERE  ZAPPROXIMATELOCATIONDATA is not Null";
                    }

                    if (!string.IsNullOrEmpty(strSql))
                    {
                        using (SQLiteCommand command = new SQLiteCommand(_photoConnection))
                        {
                            command.CommandText = strSql;
                            using (SQLiteDataReader reader = command.ExecuteReader())
                            {
                                if (reader.HasRows)
                                {
                                    while (reader.Read())
                                    {
                                        LocationPhotoModel location = new LocationPhotoModel();
                                        location.Z_PK = reader["Z_PK"] != DBNull.Value ? Convert.ToInt32(reader["Z_PK"]) : -1;//id 
                                        // Photos are loaded before the title check, because a
                                        // moment folded into an earlier one with the same title
                                        // still adds its photos and date range.
                                        GetLocationPhotoList(location);

                                        string title = reader["ZTITLE"] != DBNull.Value ? reader["ZTITLE"].ToString() : "";
                                        location.Title = title;
                                        if (!string.IsNullOrEmpty(title))
                                        {
                                            // Moments that share a non-empty ZTITLE are folded
                                            // into the first one: its first dates move earlier and
                                            // its last dates later where needed, and the photos
                                            // are appended. Only the first moment's coordinates
                                            // are then resolved. Untitled moments always stay
                                            // separate.
                                            LocationPhotoModel findLocation = locationList.Find(p => p.Title.Equals(title));
                                            if (findLocation != null)
                                            {
                                                if (findLocation.FirstDate > location.FirstDate)
                                                {
                                                    findLocation.FirstDate = location.FirstDate;
                                                    findLocation.FirstCDate = location.FirstCDate;
                                                    findLocation.FirstPDate = location.FirstPDate;
                                                }
                                                if (findLocation.LastDate < location.LastDate)
                                                {
                                                    findLocation.LastDate = location.LastDate;
                                                    findLocation.LastCDate = location.LastCDate;
                                                    findLocation.LastPDate = location.LastPDate;
                                                }
                                                findLocation.PhotoList.AddRange(location.PhotoList);
                                                continue;
                                            }
                                        }
                                        // When only the blob column exists its property list is decoded
                                        // for coordinates; otherwise the two numeric columns are
                                        // read, and a null becomes -180, which LoadMapInfo skips.
                                        if (existLoaction && !existLat)
                                        {
                                            byte[] LocationData = reader["ZAPPROXIMATELOCATIONDATA"] != DBNull.Value ? reader["ZAPPROXIMATELOCATIONDATA"] as byte[] : null;
                                            AnalysisMapLocation(location, LocationData);
                                        }
                                        else
                                        {
                                            location.LATITUDE = reader["ZAPPROXIMATELATITUDE"] != DBNull.Value ? Convert.ToSingle(reader["ZAPPROXIMATELATITUDE"]) : -180;//地点纬度
                                            location.LONGITUDE = reader["ZAPPROXIMATELONGITUDE"] != DBNull.Value ? Convert.ToSingle(reader["ZAPPROXIMATELONGITUDE"]) : -180;//地点经度
                                        }
                                        locationList.Add(location);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    // Both catches log only the message. Moments read before the failure are kept
                    // and still go through geocoding and merging.
                    System.Diagnostics.Trace.TraceError("get Location albums error:" + ex.Message.ToString());
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.TraceError("get Location albums error:" + ex.Message.ToString());
                }
            }
            #endregion

            #region 2.地理位置解析
            LoadMapInfo(locationList);
            #endregion

            #region 3 合并地图拍摄地址
            MergeLocationList(locationList);
            #endregion
        }

        /// <summary>
        /// Resolves country and province for each location in parallel. The list is cut into chunks
        /// of one fifth of its length, but at least 5 items, and each chunk is queued on the thread
        /// pool. The calling thread waits until every chunk is done. E.g. 100 locations give chunks
        /// of 20, and 12 locations give chunks of 5, 5 and 2.
        /// </summary>
        private void LoadMapInfo(List<LocationPhotoModel> locationList)
        {
            if (locationList.Count > 0)
            {
                int tC = 5;
                int dgeCount = locationList.Count / tC;
                if (dgeCount < 5)
                {
                    dgeCount = 5;
                }
                AutoResetEvent myEvent = new AutoResetEvent(false);
                MapCacheManager geoManger = MapCacheManager.GetInstance();
                // The map cache is opened for this device's serial number and closed with EndRead
                // only after all chunks have finished. When HasCache is false, cached names are
                // not read, but new results are still stored with SetMapProperty.
                bool HasCache = geoManger.StartRead(_ipod.DeviceInfo.SerialNumber);

                int count = 0;
                Object countLock = new Object();
                List<Object> downList = new List<object>();
                List<LocationPhotoModel> singleList = new List<LocationPhotoModel>();

                for (int i = 0; i < locationList.Count; i++)
                {
                    LocationPhotoModel item = locationList[i];
                    singleList.Add(item);
                    // The last item always closes the current chunk, so every location lands in
                    // exactly one chunk and no chunk is empty.
                    if (singleList.Count == dgeCount || i == locationList.Count - 1)
                    {
                        downList.Add(singleList);
                        singleList = new List<LocationPhotoModel>();
                    }
                }

                foreach (object item in downList)
                {
                    //开启线程
                    ThreadPool.QueueUserWorkItem(state =>
                    {
                        try
                        {
                            List<LocationPhotoModel> pDown = state as List<LocationPhotoModel>;
                            if (pDown != null && pDown.Count > 0)
                            {
                                foreach (LocationPhotoModel model in pDown)
                                {
                                    // Locations still holding -180 in either coordinate are
                                    // skipped and get no country or province, which moves their
                                    // groups to the end in InsertLocatinSort.
                                    if (model.LATITUDE != -180 && model.LONGITUDE != -180)
                                    {
                                        if (HasCache)
                                        {
                                            // Cached names are keyed by the moment's Z_PK; a
                                            // cached country skips the service call below.
                                            model.Country = geoManger.GetMapProperty<string>(model.Z_PK, MapTypeEnum.Country, "");
                                            model.Province = geoManger.GetMapProperty<string>(model.Z_PK, MapTypeEnum.Province, "");
                                        }
                                        if (string.IsNullOrEmpty(model.Country))
                                        {
                                            // Looks up the coordinates through the service. The
                                            // country name comes from the returned country code
                                            // through MapCacheManager, and the province falls back
                                            // from City to MetroArea. Only non-empty names are
                                            // written back to the cache.
                                            MapAddressModel mapModel = PhotoStatsService.GetMapInfoData(model.LATITUDE, model.LONGITUDE)?.address;
                                            if (mapModel != null)
                                            {
                                                string countryCode = mapModel.CountryCode;
                                                string CountryName = geoManger.GetCountryName(countryCode);
                                                model.Country = CountryName;

                                                model.Province = mapModel.City;
                                                if (string.IsNullOrEmpty(model.Province))
                                                {
                                                    model.Province = mapModel.MetroArea;
                                                }

                                                if (!string.IsNullOrEmpty(model.Country))
                                                {
                                                    geoManger.SetMapProperty<string>(model.Z_PK, MapTypeEnum.Country, model.Country);
                                                }
                                                if (!string.IsNullOrEmpty(model.Province))
                                                {
                                                    geoManger.SetMapProperty<string>(model.Z_PK, MapTypeEnum.Province, model.Province);
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {

                        }

                        // An exception in a chunk is swallowed above, so the chunk always reaches
                        // this counter. The chunk that brings the count up to downList.Count
                        // signals the waiting thread; if that count were never reached, WaitOne
                        // below would block for good.
                        lock (countLock)
                        {
                            count++;
                            if (count >= downList.Count)
                            {
                                Thread.Sleep(50);
                                myEvent.Set();
                            }

                        }
                    }, item);
                }
                // Blocks the loading thread until every chunk has counted itself. The geocoding
                // results are written straight into the shared LocationPhotoModel objects, which
                // are read only after this point.
                myEvent.WaitOne();
                geoManger.EndRead(_ipod.DeviceInfo.SerialNumber);
            }
        }

        /// <summary>
        /// Builds two groupings from the same locations: by province into _provincePhotoList and by
        /// country into _countryPhotoList. Each location is cloned once per grouping, so the
        /// groupings never share a PhotoList. A group's first and last dates widen to cover every
        /// member. Matching uses exact string equality, so all locations without a province fall
        /// into one province group.
        /// </summary>
        private void MergeLocationList(List<LocationPhotoModel> locationList)
        {
            _provincePhotoList.Clear();
            _countryPhotoList.Clear();

            List<LocationPhotoModel> nullList = new List<LocationPhotoModel>();
            List<LocationPhotoModel> remergeProvinceList = new List<LocationPhotoModel>();
            if (locationList.Count > 0)
            {
                for (int i = 0; i < locationList.Count; i++)
                {
                    LocationPhotoModel item = CreateLocalClone(locationList[i]);
                    LocationPhotoModel findItem = remergeProvinceList.Find(p => p.Province == item.Province);
                    if (findItem == null)
                    {
                        remergeProvinceList.Add(item);
                    }
                    else
                    {
                        if (findItem.FirstPDate > item.FirstPDate)
                        {
                            findItem.FirstPDate = item.FirstPDate;
                        }
                        if (findItem.LastPDate < item.LastPDate)
                        {
                            findItem.LastPDate = item.LastPDate;
                        }
                        findItem.PhotoList.AddRange(item.PhotoList);
                    }


                    LocationPhotoModel itemC = CreateLocalClone(locationList[i]);
                    LocationPhotoModel findItemC = nullList.Find(p => p.Country == itemC.Country);
                    if (findItemC == null)
                    {
                        nullList.Add(itemC);
                    }
                    else
                    {
                        if (findItemC.FirstCDate > itemC.FirstCDate)
                        {
                            findItemC.FirstCDate = itemC.FirstCDate;
                        }
                        if (findItemC.LastCDate < itemC.LastCDate)
                        {
                            findItemC.LastCDate = itemC.LastCDate;
                        }
                        findItemC.PhotoList.AddRange(itemC.PhotoList);
                    }
                }

                // Each grouping is ordered by descending photo count, with groups that lack a
                // country or a province placed after the named ones.
                InsertLocatinSort(nullList, _countryPhotoList);
                InsertLocatinSort(remergeProvinceList, _provincePhotoList);

            }
        }

        /// <summary>
        /// Groups with both country and province set go into targetlist before the first smaller
        /// group. Groups missing either name are sorted the same way in a side list and appended
        /// after all named groups. A country group therefore drops to the end when its first member
        /// had no province. E.g. named groups of 40 and 10 plus an unnamed 25 give 40, 10, 25.
        /// </summary>
        private void InsertLocatinSort(List<LocationPhotoModel> list, List<LocationPhotoModel> targetlist)
        {
            List<LocationPhotoModel> nList = new List<LocationPhotoModel>();
            foreach (LocationPhotoModel item in list)
            {
                if (string.IsNullOrEmpty(item.Country) || string.IsNullOrEmpty(item.Province))
                {
                    int index = -1;
                    for (int i = 0; i < nList.Count; i++)
                    {
                        if (nList[i].PhotoList.Count < item.PhotoList.Count)
                        {
                            index = i;
                            break;
                        }
                    }

                    if (index > -1)
                    {
                        nList.Insert(index, item);
                    }
                    else
                    {
                        nList.Add(item);
                    }
                }
                else
                {
                    int index = -1;
                    for (int i = 0; i < targetlist.Count; i++)
                    {
                        if (targetlist[i].PhotoList.Count < item.PhotoList.Count)
                        {
                            index = i;
                            break;
                        }
                    }

                    if (index > -1)
                    {
                        targetlist.Insert(index, item);
                    }
                    else
                    {
                        targetlist.Add(item);
                    }
                }
            }
            if (nList.Count > 0)
            {
                foreach (LocationPhotoModel item in nList)
                {
                    targetlist.Add(item);
                }
            }


        }

        /// <summary>
        /// 复制数据
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private LocationPhotoModel CreateLocalClone(LocationPhotoModel item)
        {
            // Copies every field and builds a new PhotoList holding the same photo objects, so
            // AddRange on a merged group does not grow the source location's list.
            LocationPhotoModel remergeProvince = new LocationPhotoModel();
            remergeProvince.PhotoList = new List<PhotoStatsModel>();
            foreach (PhotoStatsModel photoItem in item.PhotoList)
            {
                remergeProvince.PhotoList.Add(photoItem);
            }
            remergeProvince.Country = item.Country;
            remergeProvince.FirstCDate = item.FirstCDate;
            remergeProvince.FirstDate = item.FirstDate;
            remergeProvince.FirstPDate = item.FirstPDate;
            remergeProvince.LastCDate = item.LastCDate;
            remergeProvince.LastDate = item.LastDate;
            remergeProvince.LastPDate = item.LastPDate;
            remergeProvince.LATITUDE = item.LATITUDE;
            remergeProvince.LONGITUDE = item.LONGITUDE;
            remergeProvince.Province = item.Province;
            remergeProvince.Title = item.Title;
            remergeProvince.Z_PK = item.Z_PK;
            return remergeProvince;
        }

        /// <summary>
        /// 解析地理位置信息
        /// </summary>
        /// <param name="location"></param>
        /// <param name="LocationData"></param>
        private void AnalysisMapLocation(LocationPhotoModel location, byte[] LocationData)
        {
            // Reads the blob as a keyed-archive property list and scans its $objects array for the
            // first dictionary with the latitude key. Latitude and longitude are taken from that
            // dictionary. A dictionary that lacks the longitude key sets latitude only, and the
            // scan goes on. If nothing matches, both coordinates keep the model's initial values.
            object objJson = PListReadWrite.readPlist(LocationData);

            if (objJson != null && objJson is Dictionary<string, object>)
            {
                Dictionary<string, object> objDict = objJson as Dictionary<string, object>;
                if (objDict.ContainsKey("$objects"))
                {
                    List<object> pList = objDict["$objects"] as List<object>;
                    if (pList != null && pList.Count > 0)
                    {
                        foreach (object item in pList)
                        {
                            Dictionary<string, object> itemp = item as Dictionary<string, object>;
                            if (itemp != null && itemp.ContainsKey("kCLLocationCodingKeyCoordinateLatitude"))
                            {
                                if (itemp.ContainsKey("kCLLocationCodingKeyCoordinateLatitude"))
                                {
                                    location.LATITUDE = Convert.ToSingle(itemp["kCLLocationCodingKeyCoordinateLatitude"]);
                                }
                                if (itemp.ContainsKey("kCLLocationCodingKeyCoordinateLongitude"))
                                {
                                    location.LONGITUDE = Convert.ToSingle(itemp["kCLLocationCodingKeyCoordinateLongitude"]);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the moment's assets that have file data, are neither trashed nor hidden and are
        /// not of subtype 103 or 10, newest first. The moment's Z_PK is an int concatenated into
        /// the SQL. Because rows arrive newest first, the first dated row sets the three Last
        /// dates and the last dated row sets the three First dates. With no dated rows, the date
        /// fields keep their earlier values.
        /// </summary>
        private void GetLocationPhotoList(LocationPhotoModel location)
        {

            string strSql = @"SELECT Z_PK,ZDATECREATED                             
                                            FROM " + AssetTable + @" 
                                            WHERE ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL  AND ZKINDSUBTYPE Not in (103,10) AND ZTRASHEDSTATE = 0 AND ZHIDDEN = 0 AND ZMOMENT =" + location.Z_PK + " order by ZDATECREATED DESC";
            using (SQLiteCommand command = new SQLiteCommand(_photoConnection))
            {
                command.CommandText = strSql;

                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    DateTime? firstCreateTime = null;
                    DateTime? lastCreateTime = null;
                    while (reader.Read())
                    {
                        PhotoStatsModel locationModel = new PhotoStatsModel();

                        locationModel.Z_PK = reader["Z_PK"] != DBNull.Value ? Convert.ToInt32(reader["Z_PK"]) : -1; //id
                        if (!reader.IsDBNull(1))
                        {
                            locationModel.ZDATECREATED = reader.GetDecimal(1);//创建时间戳
                            locationModel.CreateDateTime = GetDate(locationModel.ZDATECREATED, false);//创建时间

                            if (firstCreateTime == null)
                            {
                                firstCreateTime = locationModel.CreateDateTime;
                            }
                            lastCreateTime = locationModel.CreateDateTime;
                        }

                        location.PhotoList.Add(locationModel);
                    }
                    if (firstCreateTime != null && lastCreateTime != null)
                    {
                        location.FirstDate = (DateTime)lastCreateTime;
                        location.FirstCDate = (DateTime)lastCreateTime;
                        location.FirstPDate = (DateTime)lastCreateTime;
                        location.LastDate = (DateTime)firstCreateTime;
                        location.LastCDate = (DateTime)firstCreateTime;
                        location.LastPDate = (DateTime)firstCreateTime;
                    }
                }
            }
        }

        /// <summary>
        /// Takes the albums whose ZKIND is 1505 and loads each album's assets through the
        /// version-specific join table from GetShareAlbumsSql. Each asset is dated by
        /// ZCLOUDBATCHPUBLISHDATE instead of its creation time. The day with the most published
        /// items becomes the MostShare timeline entry, with its share of all published items.
        /// </summary>
        private void LoadSharePhotoList()
        {
            List<PhotoStatsModel> shareList = new List<PhotoStatsModel>();
            try
            {
                string strSql = "select Z_PK FROM ZGENERICALBUM WHERE ZKIND = 1505";

                using (SQLiteCommand command = new SQLiteCommand(_photoConnection))
                {
                    command.CommandText = strSql;
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int albumKey = reader["Z_PK"] != DBNull.Value ? Convert.ToInt32(reader["Z_PK"]) : -1;
                            if (albumKey > 0)
                            {
                                // An album is skipped with a trace message when the asset table
                                // lacks ZCLOUDBATCHPUBLISHDATE or when no join table is known for
                                // this version.
                                if (CheckTableFieldIsExist(AssetTable, "ZCLOUDBATCHPUBLISHDATE"))
                                {
                                    string sqlConnection = GetShareAlbumsSql();
                                    if (!string.IsNullOrEmpty(sqlConnection))
                                    {
                                        // The join-table query is embedded as a subquery, and its
                                        // @albumKey placeholder is bound through a parameter, so
                                        // only the album key changes between albums.
                                        strSql = "select a.Z_PK,a.ZKIND,a.ZCLOUDBATCHPUBLISHDATE FROM " + AssetTable + "  as a left join ZADDITIONALASSETATTRIBUTES b ON a.zadditionalattributes = b.Z_PK where a.Z_PK IN (" + sqlConnection + ")";
                                        using (SQLiteCommand com = new SQLiteCommand(_photoConnection))
                                        {
                                            com.CommandText = strSql;
                                            com.Parameters.AddWithValue("@albumKey", albumKey);
                                            using (SQLiteDataReader r = com.ExecuteReader())
                                            {
                                                while (r.Read())
                                                {
                                                    PhotoStatsModel photoModel = new PhotoStatsModel();

                                                    photoModel.Z_PK = r["Z_PK"] != DBNull.Value ? Convert.ToInt32(r["Z_PK"]) : -1; //id
                                                    photoModel.ZKIND = r["ZKIND"] != DBNull.Value ? Convert.ToInt32(r["ZKIND"]) : -1; //类型
                                                    // Ordinal 2 is ZCLOUDBATCHPUBLISHDATE in this select
                                                    // list. An asset that appears in two such albums is
                                                    // counted once for each album.
                                                    if (!r.IsDBNull(2))
                                                    {
                                                        photoModel.ZDATECREATED = r.GetDecimal(2);//发布时间戳
                                                        photoModel.CreateDateTime = GetDate(photoModel.ZDATECREATED, false);//发布时间
                                                    }

                                                    shareList.Add(photoModel);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        System.Diagnostics.Trace.TraceInformation("LoadSharePhotoList GetShareAlbumsSql is NULL");
                                    }
                                }
                                else
                                {
                                    System.Diagnostics.Trace.TraceInformation("LoadSharePhotoList GetShareAlbumsSql ZCLOUDBATCHPUBLISHDATE is Not Exist");
                                }
                            }
                        }
                    }
                }

                if (shareList.Count > 0)
                {
                    // Day buckets are keyed by the first item's full timestamp and matched on
                    // year, month and day, as in AnalysisAllData; e.g. 30 of 120 published items
                    // on one day gives 0.25, shown as 25%.
                    Dictionary<DateTime, int> yearDcit = new Dictionary<DateTime, int>();
                    
                    //分享相册分析逻辑
                    foreach (PhotoStatsModel item in shareList)
                    {
                        DateTime createTime = item.CreateDateTime;
                        if (yearDcit.Count == 0)
                        {
                            yearDcit.Add(createTime, 1);
                        }
                        else
                        {
                            DateTime? timeKey = null;
                            foreach (KeyValuePair<DateTime, int> pair in yearDcit)
                            {
                                if (pair.Key.Year == createTime.Year)
                                {
                                    if (pair.Key.Month == createTime.Month)
                                    {
                                        if (pair.Key.Day == createTime.Day)
                                        {
                                            timeKey = pair.Key;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (timeKey != null)
                            {
                                yearDcit[(DateTime)timeKey] = yearDcit[(DateTime)timeKey] + 1;
                            }
                            else
                            {
                                yearDcit.Add(createTime, 1);
                            }
                        }
                    }
                    // Stable ordering, so when two days tie the bucket created first wins.
                    var sortList = from pair in yearDcit orderby pair.Value descending select pair;
                    if (sortList != null && sortList.Count() > 0)
                    {
                        KeyValuePair<DateTime, int> maxItem = sortList.First();
                        string percentage = (Math.Round(maxItem.Value / (double)shareList.Count, 2) * 100).ToString() + "%";
                        AddTimeLineList(PhotoTimelineTypeEnum.MostShare, maxItem.Value, maxItem.Key, percentage);
                    }

                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceInformation("LoadSharePhotoList Exception:" + ex.ToString());
            }
        }

        private string GetShareAlbumsSql()
        {
            string sqlConnection = "";
            if (this.currentVersion.Major == 5)
            {
                sqlConnection = "select Z_11ASSETS FROM Z_6ASSETS WHERE Z_6ALBUMS=@albumKey";
            }
            else if (this.currentVersion.Major == 6)
            {
                sqlConnection = "select Z_14ASSETS FROM Z_8ASSETS WHERE Z_8ALBUMS=@albumKey";
            }
            else if (this.currentVersion.Major == 7)
            {
                sqlConnection = "select Z_17ASSETS FROM Z_11ASSETS WHERE Z_11ALBUMS=@albumKey";
            }
            else if (this.currentVersion.Major == 8)
            {
                Version versionV = new Version("8.2.0");
                if (currentVersion > versionV)
                {
                    sqlConnection = "select Z_24ASSETS FROM Z_17ASSETS WHERE Z_17ALBUMS=@albumKey";
                }
                else
                {
                    sqlConnection = "select Z_23ASSETS FROM Z_16ASSETS WHERE Z_16ALBUMS=@albumKey";
                }
            }
            else if (this.currentVersion.Major == 9)
            {
                if (CheckTableNameisExist("Z_15ASSETS"))
                {
                    sqlConnection = "select Z_22ASSETS FROM Z_15ASSETS WHERE Z_15ALBUMS=@albumKey";
                }
                else
                {
                    sqlConnection = "select Z_23ASSETS FROM Z_16ASSETS WHERE Z_16ALBUMS=@albumKey";
                }
            }
            else if (this.currentVersion.Major == 10)
            {
                if (CheckTableNameisExist("Z_18ASSETS"))
                {
                    sqlConnection = "select Z_25ASSETS FROM Z_18ASSETS WHERE Z_18ALBUMS=@albumKey";
                }
                else if (CheckTableNameisExist("Z_19ASSETS"))
                {
                    sqlConnection = "select Z_26ASSETS FROM Z_19ASSETS WHERE Z_19ALBUMS=@albumKey";
                }
                else if (CheckTableNameisExist("Z_20ASSETS"))
                {
                    sqlConnection = "select Z_27ASSETS FROM Z_20ASSETS WHERE Z_20ALBUMS=@albumKey";
                }
                else if (CheckTableNameisExist("Z_23ASSETS"))
                {
                    sqlConnection = "select Z_30ASSETS FROM Z_23ASSETS WHERE Z_23ALBUMS=@albumKey";
                }
                else if (CheckTableNameisExist("Z_25ASSETS"))
                {
                    sqlConnection = "select Z_33ASSETS FROM Z_25ASSETS WHERE Z_25ALBUMS=@albumKey";
                }
                else if (CheckTableNameisExist("Z_26ASSETS"))
                {
                    sqlConnection = "select Z_34ASSETS FROM Z_26ASSETS WHERE Z_26ALBUMS=@albumKey";
                }
            }
            else if (this.currentVersion.Major >= 11)
            {
                if (CheckTableNameisExist("Z_18ASSETS"))
                {
                    sqlConnection = "select Z_25ASSETS FROM Z_18ASSETS WHERE Z_18ALBUMS=@albumKey";
                }
                else if (CheckTableNameisExist("Z_19ASSETS"))
                {
                    sqlConnection = "select Z_26ASSETS FROM Z_19ASSETS WHERE Z_19ALBUMS=@albumKey";
                }
                else if (CheckTableNameisExist("Z_20ASSETS"))
                {
                    sqlConnection = "select Z_27ASSETS FROM Z_20ASSETS WHERE Z_20ALBUMS=@albumKey";
                }
                else if (CheckTableNameisExist("Z_23ASSETS"))
                {
                    sqlConnection = "select Z_30ASSETS FROM Z_23ASSETS WHERE Z_23ALBUMS=@albumKey";
                }
                else if (CheckTableNameisExist("Z_25ASSETS"))
                {
                    sqlConnection = "select Z_33ASSETS FROM Z_25ASSETS WHERE Z_25ALBUMS=@albumKey";
                }
                else if (CheckTableNameisExist("Z_26ASSETS"))
                {
                    // Major 14 and later use a different asset column from the one majors 10 to 13
                    // use with this same table.
                    if(currentVersion.Major >= 14)
                    {
                        sqlConnection = "select Z_3ASSETS FROM Z_26ASSETS WHERE Z_26ALBUMS=@albumKey";
                    }
                    else
                    {
                        sqlConnection = "select Z_34ASSETS FROM Z_26ASSETS WHERE Z_26ALBUMS=@albumKey";
                    }
                }
            }
            return sqlConnection;
        }
        #endregion

        #region 多语言相关方法
        /// <summary>
        /// Stores the language and passes it to the shared MapCacheManager instance that
        /// LoadMapInfo uses for country names.
        /// </summary>
        public void UpdateLang(string lang)
        {
            Lang = lang;
            MapCacheManager.GetInstance().SetLang(lang);
        }

        private string GetLang()
        {
            if(string.IsNullOrEmpty(Lang))
            {
                return "en";
            }
            return Lang;
        }
        #endregion

        /// <summary>
        /// Returns the key PhotoStatsService gives for the uploaded file, sent under the device
        /// serial number, or an empty string when there is no device info.
        /// </summary>
        public string UploadShareImage(string filePath)
        {
            string imageKey = "";
            if (_ipod?.DeviceInfo != null)
            {
                imageKey = PhotoStatsService.UploadShareImage(_ipod.DeviceInfo.SerialNumber,filePath);
            }
            return imageKey;
        }
    }
}
