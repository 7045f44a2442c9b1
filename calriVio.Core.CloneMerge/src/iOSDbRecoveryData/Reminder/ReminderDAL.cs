/*
 * Copies reminders from one reminders store into another through IReminder (the stores of iOS 13
 * and later, ZREMCDOBJECT; below 13 reminders sit in the calendar store, which has no such table).
 * The source lists are read as a tree of ICReminderGroupModel: a list, its nested lists and its
 * reminders, each with its recurrence rule, its alarms with their triggers, and its sub-reminders.
 * The list of the same name under the same parent in the target is reused, and reminders the target
 * already holds (same identifier) are skipped; everything goes under the target's account, or under
 * the source's when the target has none. A clone runs the same way after the store's ClearTable.
 * IReminder updates no row, so rows are written in an order where every reference points at a row
 * already written (list, reminder, recurrence rule, trigger, then alarm), with its source keys turned
 * into the new ones as it is written. Entity numbers are matched by name, and the key counters are
 * raised afterwards. _reminderKey holds the store's file name for the manifest update.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using calriVio.Core.Backup.Model;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.ReminderModel;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData.Reminder
{
    class ReminderDAL : DALBase
    {
        private IReminder _sourceReminder;
        private IReminder _targetReminder;
        private Dictionary<long, Z_PRIMARYKEYModel> _sourceEntities;
        private Dictionary<long, Z_PRIMARYKEYModel> _targetEntities;
        /// <summary>
        /// Source Z_PK to target Z_PK.
        /// </summary>
        private Dictionary<long, long> _idMap = new Dictionary<long, long>();
        private List<ZREMCDOBJECTModel> _sourceObjects;
        private List<ZREMCDOBJECTModel> _targetObjects;
        private List<ZREMCDOBJECTModel> _inserted = new List<ZREMCDOBJECTModel>();
        private long? _targetAccount;

        public ReminderDAL(IReminder targetReminder)
        {
            _targetReminder = targetReminder;
            if (targetReminder != null)
            {
                _reminderKey = Path.GetFileName(targetReminder.GetDbPath());
            }
        }

        public ReminderDAL(IReminder sourceReminder, IReminder targetReminder) : this(targetReminder)
        {
            _sourceReminder = sourceReminder;
        }

        internal override bool CloneDataBaseTables()
        {
            return CopyReminders(true);
        }

        internal override bool InsertDataBaseTables()
        {
            return CopyReminders(false);
        }

        private bool CopyReminders(bool isClone)
        {
            if (_sourceReminder == null || _targetReminder == null)
            {
                return false;
            }
            _sourceObjects = _sourceReminder.GetREMOBJECTS();
            if (_sourceObjects == null || _targetReminder.GetREMOBJECTS() == null)
            {
                Trace.TraceInformation("Copy reminders skipped: a store without ZREMCDOBJECT.");
                return false;
            }
            try
            {
                _targetReminder.BeginTran();
                if (isClone)
                {
                    _targetReminder.ClearTable();
                }
                _targetReminder.ClearTrigger();
                _targetObjects = _targetReminder.GetREMOBJECTS();
                _sourceEntities = _sourceReminder.GetZ_PRIMARYKEYModels().ToDictionary(p => p.Z_ENT);
                _targetEntities = _targetReminder.GetZ_PRIMARYKEYModels().ToDictionary(p => p.Z_ENT);
                TakeAccount();

                var lists = _sourceObjects.FindAll(p => IsKindOf(p.Z_ENT, "REMCDList", _sourceEntities) && !p.ZPARENTLIST.HasValue && p.ZMARKEDFORDELETION != 1).Select(CreateGroup).ToList();
                TotalCount = lists.Sum(CountReminders);
                foreach (var list in lists)
                {
                    CopyList(list, null);
                }
                UpdatePrimaryKeys();

                _targetReminder.CreateTrigger();
                _targetReminder.CommitTran();
                _targetReminder.CheckPoint();
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Copy reminders failed:" + ex);
                _targetReminder.RollBackTrans();
            }
            return false;
        }

        private static bool IsKindOf(long? ent, string name, Dictionary<long, Z_PRIMARYKEYModel> entities)
        {
            while (ent.HasValue && entities.TryGetValue(ent.Value, out var entity))
            {
                if (entity.Z_NAME == name)
                {
                    return true;
                }
                ent = entity.Z_SUPER;
            }
            return false;
        }

        private long? MapEntity(long? ent)
        {
            if (ent.HasValue && _sourceEntities.TryGetValue(ent.Value, out var entity))
            {
                var target = _targetEntities.Values.FirstOrDefault(p => p.Z_NAME == entity.Z_NAME);
                if (target != null)
                {
                    return target.Z_ENT;
                }
            }
            return ent;
        }

        private void TakeAccount()
        {
            var account = _targetObjects.Find(p => IsKindOf(p.Z_ENT, "REMCDAccount", _targetEntities) && p.ZMARKEDFORDELETION != 1 && p.ZINACTIVE != 1);
            if (account != null)
            {
                _targetAccount = account.Z_PK;
                return;
            }
            foreach (var sourceAccount in _sourceObjects.FindAll(p => IsKindOf(p.Z_ENT, "REMCDAccount", _sourceEntities)))
            {
                Insert(sourceAccount);
                _targetAccount = _targetAccount ?? _idMap[sourceAccount.Z_PK];
            }
        }

        private ICReminderGroupModel CreateGroup(ZREMCDOBJECTModel list)
        {
            return new ICReminderGroupModel()
            {
                List = list,
                Lists = _sourceObjects.FindAll(p => p.ZPARENTLIST == list.Z_PK && IsKindOf(p.Z_ENT, "REMCDList", _sourceEntities) && p.ZMARKEDFORDELETION != 1).Select(CreateGroup).ToList(),
                ReminderList = _sourceObjects.FindAll(p => p.ZLIST == list.Z_PK && !p.ZPARENTREMINDER.HasValue && IsReminder(p)).Select(CreateReminder).ToList(),
            };
        }

        private bool IsReminder(ZREMCDOBJECTModel model)
        {
            return IsKindOf(model.Z_ENT, "REMCDReminder", _sourceEntities) && model.ZMARKEDFORDELETION != 1;
        }

        private ICReminderModel CreateReminder(ZREMCDOBJECTModel reminder)
        {
            var model = new ICReminderModel() { Reminder = reminder };
            var rule = _sourceObjects.Find(p => p.ZREMINDER4 == reminder.Z_PK && IsKindOf(p.Z_ENT, "REMCDRecurrenceRule", _sourceEntities));
            if (rule != null)
            {
                model.RepeatModel = new ICRepeatModel() { Repeat = rule };
            }
            foreach (var alarm in _sourceObjects.FindAll(p => p.ZREMINDER == reminder.Z_PK && IsKindOf(p.Z_ENT, "REMCDAlarm", _sourceEntities)))
            {
                var trigger = _sourceObjects.Find(p => p.Z_PK == alarm.ZTRIGGER);
                model.Alarms.Add(new ICAlarmModel() { Alarm = alarm, Triger = trigger == null ? null : new ICTriggerModel() { Triger = trigger } });
            }
            model.Reminders = _sourceObjects.FindAll(p => p.ZPARENTREMINDER == reminder.Z_PK && IsReminder(p)).Select(CreateReminder).ToList();
            return model;
        }

        private long CountReminders(ICReminderGroupModel group)
        {
            return group.ReminderList.Sum(CountReminders) + group.Lists.Sum(CountReminders);
        }

        private long CountReminders(ICReminderModel reminder)
        {
            return 1 + reminder.Reminders.Sum(CountReminders);
        }

        private void CopyList(ICReminderGroupModel group, long? targetParent)
        {
            var same = _targetObjects.Find(p => p.ZNAME == group.List.ZNAME && p.ZPARENTLIST == targetParent && IsKindOf(p.Z_ENT, "REMCDList", _targetEntities) && p.ZMARKEDFORDELETION != 1);
            if (same != null)
            {
                _idMap[group.List.Z_PK] = same.Z_PK;
            }
            else
            {
                Insert(group.List);
            }
            group.ReminderList.ForEach(CopyReminder);
            foreach (var child in group.Lists)
            {
                CopyList(child, _idMap[group.List.Z_PK]);
            }
        }

        /// <summary>
        /// A reminder the target already holds is skipped with its sub-reminders.
        /// </summary>
        private void CopyReminder(ICReminderModel reminder)
        {
            TransferdCount++;
            string identifier = Identifier(reminder.Reminder);
            if (identifier != null && _targetObjects.Any(p => Identifier(p) == identifier))
            {
                TransferdCount += reminder.Reminders.Sum(CountReminders);
                return;
            }
            Insert(reminder.Reminder);
            SuccessCount++;
            if (reminder.RepeatModel != null)
            {
                Insert(reminder.RepeatModel.Repeat);
            }
            foreach (var alarm in reminder.Alarms)
            {
                if (alarm.Triger != null)
                {
                    Insert(alarm.Triger.Triger);
                }
                Insert(alarm.Alarm);
            }
            reminder.Reminders.ForEach(CopyReminder);
        }

        private static string Identifier(ZREMCDOBJECTModel model)
        {
            return model.ZDACALENDARITEMUNIQUEIDENTIFIER ?? model.ZCKIDENTIFIER;
        }

        /// <summary>
        /// Writes the row with its references turned into target keys; a reference to a row not
        /// written yet is dropped, one to an account goes to the target's.
        /// </summary>
        private void Insert(ZREMCDOBJECTModel model)
        {
            long sourceKey = model.Z_PK;
            if (_idMap.ContainsKey(sourceKey))
            {
                return;
            }
            model.Z_ENT = MapEntity(model.Z_ENT);
            model.Z6_TRIGGER = MapEntity(model.Z6_TRIGGER);
            model.ZACCOUNT = Map(model.ZACCOUNT, true);
            model.ZPARENTACCOUNT = Map(model.ZPARENTACCOUNT, true);
            model.ZPARENTACCOUNT1 = Map(model.ZPARENTACCOUNT1, true);
            model.ZLIST = Map(model.ZLIST, false);
            model.ZLIST1 = Map(model.ZLIST1, false);
            model.ZPARENTLIST = Map(model.ZPARENTLIST, false);
            model.ZPARENTREMINDER = Map(model.ZPARENTREMINDER, false);
            model.ZREMINDER = Map(model.ZREMINDER, false);
            model.ZREMINDER1 = Map(model.ZREMINDER1, false);
            model.ZREMINDER2 = Map(model.ZREMINDER2, false);
            model.ZREMINDER3 = Map(model.ZREMINDER3, false);
            model.ZREMINDER4 = Map(model.ZREMINDER4, false);
            model.ZALARM = Map(model.ZALARM, false);
            model.ZTRIGGER = Map(model.ZTRIGGER, false);
            model.ZCKCLOUDSTATE = null;
            model.Z_PK = _targetReminder.InsertREMOBJECT(model);
            _idMap[sourceKey] = model.Z_PK;
            _inserted.Add(model);
        }

        private long? Map(long? key, bool isAccount)
        {
            if (key.HasValue && _idMap.TryGetValue(key.Value, out long target))
            {
                return target;
            }
            return key.HasValue && isAccount ? _targetAccount : null;
        }

        /// <summary>
        /// Raises Z_MAX of the root entity of each table that got rows.
        /// </summary>
        private void UpdatePrimaryKeys()
        {
            foreach (var table in _inserted.GroupBy(p => RootEntity(p.Z_ENT)).Where(p => p.Key != null))
            {
                long max = table.Max(p => p.Z_PK);
                if (max > table.Key.Z_MAX.GetValueOrDefault())
                {
                    _targetReminder.UpdatePrimryKey(table.Key.Z_NAME, max);
                }
            }
        }

        private Z_PRIMARYKEYModel RootEntity(long? ent)
        {
            Z_PRIMARYKEYModel entity = null;
            while (ent.HasValue && _targetEntities.TryGetValue(ent.Value, out var parent))
            {
                entity = parent;
                ent = parent.Z_SUPER.GetValueOrDefault() == 0 ? (long?)null : parent.Z_SUPER;
            }
            return entity;
        }

        /// <summary>
        /// Reminders handed in from outside (a CalendarModel marked IsReminder, or an item whose
        /// RiginalData is one) go into the target's first list.
        /// </summary>
        internal override bool InsertUniversalToDataBase(List<object> datas)
        {
            _targetObjects = _targetReminder?.GetREMOBJECTS();
            if (datas == null || _targetObjects == null)
            {
                return false;
            }
            _targetEntities = _targetReminder.GetZ_PRIMARYKEYModels().ToDictionary(p => p.Z_ENT);
            var list = _targetObjects.Find(p => IsKindOf(p.Z_ENT, "REMCDList", _targetEntities) && p.ZISGROUP != 1 && p.ZMARKEDFORDELETION != 1);
            var reminderEntity = _targetEntities.Values.FirstOrDefault(p => p.Z_NAME == "REMCDReminder");
            if (list == null || reminderEntity == null)
            {
                Trace.TraceInformation("Insert reminders skipped: the target has no list.");
                return false;
            }
            var reminders = datas.Select(p => p as CalendarModel ?? ((dynamic)p).RiginalData as CalendarModel).Where(p => p != null && p.IsReminder).ToList();
            TotalCount = reminders.Count;
            try
            {
                _targetReminder.BeginTran();
                foreach (var reminder in reminders)
                {
                    TransferdCount++;
                    string identifier = string.IsNullOrEmpty(reminder.DataGuid) ? Guid.NewGuid().ToString().ToUpper() : reminder.DataGuid;
                    if (_targetObjects.Any(p => Identifier(p) == identifier))
                    {
                        continue;
                    }
                    var row = new ZREMCDOBJECTModel()
                    {
                        Z_ENT = reminderEntity.Z_ENT,
                        Z_OPT = 1,
                        ZACCOUNT = list.ZACCOUNT,
                        ZLIST = list.Z_PK,
                        ZTITLE1 = reminder.Summary,
                        ZNOTES = reminder.Description,
                        ZCOMPLETED = reminder.Completed ?? (reminder.CompletionTime > 0 ? 1 : 0),
                        ZCOMPLETIONDATE = reminder.CompletionTime > 0 ? reminder.CompletionTime : (double?)null,
                        ZCREATIONDATE = reminder.CreationDate,
                        ZLASTMODIFIEDDATE = reminder.LastModifyed,
                        ZDUEDATE = reminder.DurDate,
                        ZDISPLAYDATEDATE = reminder.DisPlayDate,
                        ZPRIORITY = reminder.Priority,
                        ZDACALENDARITEMUNIQUEIDENTIFIER = identifier,
                        ZCKIDENTIFIER = identifier,
                    };
                    row.Z_PK = _targetReminder.InsertREMOBJECT(row);
                    _inserted.Add(row);
                    SuccessCount++;
                }
                UpdatePrimaryKeys();
                _targetReminder.CommitTran();
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Insert reminders failed:" + ex);
                _targetReminder.RollBackTrans();
            }
            return false;
        }
    }
}
