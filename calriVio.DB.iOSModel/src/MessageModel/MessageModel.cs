/*
 * Holds one message row as settable properties, one per column, so a reader can fill an instance
 * column by column and a writer can hand the values back out. Whole-number columns are long? and
 * text columns are string, so a missing value stays null instead of turning into 0 or an empty
 * string; only ROWID is a plain long. Most flag and counter properties have initializers, so an
 * instance built in code already holds ready values. Only the columns without one, such as date,
 * is_from_me, handle_id, cache_has_attachments and sort_id, start out null.
 */
namespace calriVio.DB.iOSModel.MessageModel
{
    public class MessageModel
    {
        /// <summary>
        /// Plain long, so it can never be null; a new instance holds 0 here until it is set, and an
        /// unset ROWID looks the same as a stored 0.
        /// </summary>
        public long ROWID
        {
            get;
            set;
        }
        public string guid
        {
            get;
            set;
        }
        public string text
        {
            get;
            set;
        }
        public string service_center
        {
            get;
            set;
        }
        /// <summary>
        /// No initializer, so it starts null on a new instance and stays null for a row with no
        /// value in this column.
        /// </summary>
        public long? handle_id
        {
            get;
            set;
        }
        public string subject
        {
            get;
            set;
        }
        public string country
        {
            get;
            set;
        }
        /// <summary>
        /// Raw bytes held by reference: changing the array after assigning it also changes what
        /// this instance holds.
        /// </summary>
        public byte[] attributedBody
        {
            get;
            set;
        }
        public string service
        {
            get;
            set;
        }
        public string account
        {
            get;
            set;
        }
        public string account_guid
        {
            get;
            set;
        }
        /// <summary>
        /// No initializer, unlike date_read and date_delivered below, so a message built in code
        /// has null here until a time is set.
        /// </summary>
        public long? date
        {
            get;
            set;
        }
        /// <summary>
        /// An initializer such as this = 0 applies only when the instance is created; a reader that
        /// sets the property afterwards replaces it, null included.
        /// </summary>
        public long? replace
        {
            get;
            set;
        } = 0;

        /// <summary>
        /// Starts at 10 rather than 0, so a message built in code carries 10 here unless a caller
        /// sets another value.
        /// </summary>
        public long? version
        {
            get;
            set;
        } = 10;

        public long? type
        {
            get;
            set;
        } = 0;

        public long? error
        {
            get;
            set;
        } = 0;

        public long? date_read
        {
            get;
            set;
        } = 0;

        public long? date_delivered
        {
            get;
            set;
        } = 0;

        /// <summary>
        /// No initializer, so a new message holds null here, not 0, until it is set.
        /// </summary>
        public long? is_from_me
        {
            get;
            set;
        }

        /// <summary>
        /// Starts at 1, as does is_finished below, so a message created in code already holds 1 in
        /// both columns, while every other is_ flag except is_from_me starts at 0.
        /// </summary>
        public long? is_delivered
        {
            get;
            set;
        } = 1;

        public long? is_finished
        {
            get;
            set;
        } = 1;

        public long? is_emote
        {
            get;
            set;
        } = 0;

        public long? is_empty
        {
            get;
            set;
        } = 0;

        public long? is_delayed
        {
            get;
            set;
        } = 0;

        public long? is_auto_reply
        {
            get;
            set;
        } = 0;

        public long? is_prepared
        {
            get;
            set;
        } = 0;

        public long? is_read
        {
            get;
            set;
        } = 0;

        public long? is_system_message
        {
            get;
            set;
        } = 0;

        public long? is_sent
        {
            get;
            set;
        } = 0;

        public long? has_dd_results
        {
            get;
            set;
        } = 0;

        public long? is_service_message
        {
            get;
            set;
        } = 0;

        public long? is_forward
        {
            get;
            set;
        } = 0;

        public long? was_downgraded
        {
            get;
            set;
        } = 0;

        public long? is_archive
        {
            get;
            set;
        } = 0;

        /// <summary>
        /// No initializer, so it starts null while the flags around it start at 0.
        /// </summary>
        public long? cache_has_attachments
        {
            get;
            set;
        }

        public long? was_data_detected
        {
            get;
            set;
        } = 0;

        public long? was_deduplicated
        {
            get;
            set;
        } = 0;

        public long? is_audio_message
        {
            get;
            set;
        } = 0;

        public long? is_played
        {
            get;
            set;
        } = 0;

        public long? date_played
        {
            get;
            set;
        } = 0;

        public long? item_type
        {
            get;
            set;
        } = 0;

        public long? other_handle
        {
            get;
            set;
        } = 0;

        public string cache_roomnames
        {
            get;
            set;
        }

        public string group_title
        {
            get;
            set;
        }

        public long? group_action_type
        {
            get;
            set;
        } = 0;

        public long? share_status
        {
            get;
            set;
        } = 0;

        public long? share_direction
        {
            get;
            set;
        } = 0;

        public long? is_expirable
        {
            get;
            set;
        } = 0;

        public long? expire_state
        {
            get;
            set;
        } = 0;

        public string associated_message_guid
        {
            get;
            set;
        }

        public long? message_action_type
        {
            get;
            set;
        } = 0;

        public long? message_source
        {
            get;
            set;
        } = 0;

        public string balloon_bundle_id
        {
            get;
            set;
        }

        public long? associated_message_type
        {
            get;
            set;
        } = 0;

        public long? associated_message_range_location
        {
            get;
            set;
        } = 0;

        public long? associated_message_range_length
        {
            get;
            set;
        } = 0;

        /// <summary>
        /// Like message_summary_info below, this is raw bytes with no default and starts null.
        /// </summary>
        public byte[] payload_data
        {
            get;
            set;
        }

        public string expressive_send_style_id
        {
            get;
            set;
        }

        public long? time_expressive_send_played
        {
            get;
            set;
        } = 0;

        public byte[] message_summary_info
        {
            get;
            set;
        }

        public string ck_record_id
        {
            get;
            set;
        }

        public string ck_record_change_tag
        {
            get;
            set;
        }

        public long? ck_sync_state
        {
            get;
            set;
        } = 0;

        public string destination_caller_id
        {
            get;
            set;
        }

        public long? sr_ck_sync_state
        {
            get;
            set;
        } = 0;

        public string sr_ck_record_id
        {
            get;
            set;
        }

        public string sr_ck_record_change_tag
        {
            get;
            set;
        }

        public long? is_corrupt
        {
            get;
            set;
        } = 0;

        public string reply_to_guid
        {
            get;
            set;
        }

        /// <summary>
        /// No initializer, so it starts null on a new instance, unlike is_spam and
        /// has_unseen_mention below, which start at 0.
        /// </summary>
        public long? sort_id
        {
            get;
            set;
        }

        public long? is_spam
        {
            get;
            set;
        } = 0;

        public long? has_unseen_mention
        {
            get;
            set;
        } = 0;

        public string thread_originator_guid
        {
            get;
            set;
        }

        public string thread_originator_part
        {
            get;
            set;
        }
    }
}
