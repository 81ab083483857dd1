-- Obnevio Forms schema for MariaDB (10.11). Loaded by scripts/db-start.sh; safe to load again (tables are
-- created when missing, functions and views replaced, seed rows inserted when missing).
-- Tables: one per entity set of FormsEntities, as its code-first mapping (008 FormsEntities.OnModelCreating)
-- gives them; no foreign-key constraints are declared but the two of cf_bp_data_attachment_mapping.
SET NAMES utf8mb4;
SET SESSION sql_mode = CONCAT(@@sql_mode, ',NO_AUTO_VALUE_ON_ZERO');

CREATE TABLE IF NOT EXISTS `attributes_grouping_key`(
	`attributes_grouping_key_guid` CHAR(36) BINARY NOT NULL, 
	`attributes_grouping_name` longtext, 
	`subview_id` int, 
	PRIMARY KEY (`attributes_grouping_key_guid`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `attributes_grouping_map`(
	`attribute_id` int NOT NULL, 
	`attributes_grouping_key_guid` CHAR(36) BINARY NOT NULL, 
	PRIMARY KEY (`attribute_id`, `attributes_grouping_key_guid`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_dataset`(
	`attribute_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`attachment_retention_days` int, 
	`attachment_retention_enabled` bool NOT NULL, 
	`attribute_name` longtext, 
	`attribute_type` longtext, 
	`is_deleted` smallint, 
	`is_user_in_summary` smallint, 
	`member_id` int, 
	`member_path` longtext, 
	`cf_bp_processes_process_id` int, 
	`cf_forms_form_id` int, 
	PRIMARY KEY (`attribute_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_processes`(
	`process_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`bp_id` int, 
	`customized_title` longtext, 
	`description` longtext, 
	`full_name` longtext, 
	`is_activated` smallint NOT NULL, 
	`is_deleted` smallint NOT NULL, 
	`is_global` smallint NOT NULL, 
	`parent_process_id` int, 
	`process_name` longtext, 
	`root_process_id` int, 
	`start_entity_id` int, 
	`step_id` int NOT NULL, 
	`style_json` longtext, 
	`submission_id` int NOT NULL, 
	`type` longtext, 
	`tz_setting` longtext, 
	`unique_id` CHAR(36) BINARY, 
	`namespace` longtext, 
	`is_autoTriggered` bool NOT NULL DEFAULT 0, 
	PRIMARY KEY (`process_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_lfrepo_profiles`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`process_id` int, 
	`name` longtext, 
	`server` longtext, 
	`repository` longtext, 
	`username` longtext, 
	`password` longtext, 
	`ssl` bool NOT NULL, 
	`scheduling_id` int, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `report_email_scheduling`(
	`scheduling_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`subview_id` int NOT NULL, 
	`status` TINYINT UNSIGNED NOT NULL, 
	`scheduling_definition_json` longtext, 
	`email_definition_json` longtext, 
	`name` longtext, 
	`created_by` int NOT NULL, 
	`frequency` TINYINT UNSIGNED NOT NULL, 
	`creation_date` datetime, 
	`last_updated` datetime, 
	`last_trigger_time` datetime, 
	`next_trigger_time` datetime, 
	`repository_configuration_json` longtext, 
	PRIMARY KEY (`scheduling_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_user_snapshot`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`displayname` longtext, 
	`email` longtext, 
	`user_type` int NOT NULL, 
	`sid` longtext, 
	`user_id` int, 
	`username` longtext, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_users`(
	`user_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`displayname` longtext, 
	`email` longtext, 
	`is_activated` smallint NOT NULL, 
	`is_lfadmin` smallint NOT NULL, 
	`lfds_sid` longtext, 
	`password` longtext, 
	`salt` longtext, 
	`sid` longtext, 
	`user_type` int NOT NULL, 
	`username` longtext, 
	`avatar_id` int, 
	`distinguished_name` longtext, 
	PRIMARY KEY (`user_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `avatar`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`original` CHAR(36) BINARY NOT NULL, 
	`thumbnail1` CHAR(36) BINARY, 
	`thumbnail2` CHAR(36) BINARY, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_api_basic_auth`(
	`basic_auth_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`user_id` int NOT NULL, 
	`basic_auth_access_key` longtext, 
	`basic_auth_is_activated` bool NOT NULL, 
	`date_updated` datetime, 
	`basic_auth_access_id` longtext, 
	`date_created` datetime NOT NULL, 
	PRIMARY KEY (`basic_auth_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_api_session`(
	`sess_id` int NOT NULL, 
	`oauth_id` int, 
	`qsa_id` int, 
	`basic_id` int, 
	`oauth_token` longtext, 
	`api_type` int NOT NULL, 
	PRIMARY KEY (`sess_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_api_oauth`(
	`oauth_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`user_id` int NOT NULL, 
	`consumer_id` longtext, 
	`consumer_secret` longtext, 
	`oauth_is_activated` bool NOT NULL, 
	`consumer_type` int NOT NULL, 
	`date_created` datetime NOT NULL, 
	`date_updated` datetime, 
	`xauth_is_allowed` bool NOT NULL, 
	`consumer_name` longtext, 
	`contact_email` longtext, 
	PRIMARY KEY (`oauth_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_api_query_string_auth`(
	`query_string_auth_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`user_id` int NOT NULL, 
	`access_id` longtext, 
	`secret` longtext, 
	`query_string_auth_is_activated` bool NOT NULL, 
	`date_created` datetime NOT NULL, 
	`date_updated` datetime, 
	PRIMARY KEY (`query_string_auth_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_sessions`(
	`sess_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`tenant_id` int NOT NULL, 
	`user_id` int NOT NULL, 
	PRIMARY KEY (`sess_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_tenant_user_mapping`(
	`cf_tenant_user_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`role_id` int NOT NULL, 
	`tenant_id` int NOT NULL, 
	`user_id` int NOT NULL, 
	PRIMARY KEY (`cf_tenant_user_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_roles`(
	`role_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`role_name` longtext, 
	`cf_authorization_objects_authorization_object_id` varchar(128), 
	PRIMARY KEY (`role_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_users_in_role`(
	`user_role_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`user_id` int NOT NULL, 
	`bizprocess_applied` int NOT NULL, 
	`role_id` int NOT NULL, 
	`date_updated` datetime, 
	`updated_by_snapshotid` int, 
	PRIMARY KEY (`user_role_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_users_sign_up`(
	`signup_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`fullname` longtext, 
	`signup_date` datetime NOT NULL, 
	`invitation_code` longtext, 
	`tenant_id` int NOT NULL, 
	`role_id` int NOT NULL, 
	PRIMARY KEY (`signup_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_tenants`(
	`tenant_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`created_by` longtext, 
	`date_created` datetime, 
	`description` longtext, 
	`name` longtext, 
	PRIMARY KEY (`tenant_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_options_by_tenant`(
	`tenant_id` int NOT NULL, 
	`optionname` varchar(128) NOT NULL, 
	`optionvalue` longtext, 
	PRIMARY KEY (`tenant_id`, `optionname`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `entity`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`name` longtext, 
	`namespace` longtext, 
	`type` int NOT NULL, 
	`is_deleted` bool NOT NULL, 
	`top_level_process_id` int, 
	`tenant_tenant_id` int, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `member`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`name` longtext, 
	`member_type_id` int NOT NULL, 
	`list_id` int, 
	`entity_associated_id` int, 
	`multiplicity` int, 
	`is_deleted` bool NOT NULL, 
	`display_name` longtext, 
	`parent_entity_id` int NOT NULL, 
	`unique_id` CHAR(36) BINARY, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `formula_operand`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`formula_id` int NOT NULL, 
	`member_id` int, 
	`xpath_expression` longtext, 
	`trigger_form_id` int, 
	`trigger_field_id` int, 
	`Discriminator` varchar(128) NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `formula`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`expression` longtext, 
	`parsed_expression` longtext, 
	`order` int, 
	`Discriminator` varchar(128) NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_fields`(
	`form_id` int NOT NULL, 
	`field_id` int NOT NULL, 
	`attribute_id` int NOT NULL, 
	`class_names` longtext, 
	`col` longtext, 
	`cols` int, 
	`component` longtext, 
	`currency_format` longtext, 
	`custom_field_name` longtext, 
	`default_value` longtext, 
	`file_extensions` longtext, 
	`file_max_size` int, 
	`format` longtext, 
	`helptext` longtext, 
	`label` longtext, 
	`layout` longtext, 
	`length` int, 
	`max_decimal_digits` int, 
	`other_choice` longtext, 
	`position` int NOT NULL, 
	`range_datetime_max` datetime, 
	`range_datetime_min` datetime, 
	`range_decimal_max` decimal(18,6), 
	`range_decimal_min` decimal(18,6), 
	`range_max` int, 
	`range_min` int, 
	`range_type` longtext, 
	`rows` int, 
	`size` int, 
	`subfields` longtext, 
	`sublabel` longtext, 
	`tooltip` longtext, 
	`type` longtext, 
	`validation_pattern` longtext, 
	`wrapper` longtext, 
	`choices` longtext, 
	`field_typed_formula_id` int, 
	`IsRequired` bool NOT NULL, 
	`AllowQR` bool NOT NULL, 
	`AppendChoices` bool NOT NULL, 
	`HideSectionLabel` bool NOT NULL, 
	`IsUnique` bool NOT NULL, 
	`IsReadOnly` bool NOT NULL, 
	`IsPreviousDataPreserved` bool NOT NULL, 
	`IsDigits` bool NOT NULL, 
	`IsOtherAllowed` bool NOT NULL, 
	`IsSeparatorEnabled` bool NOT NULL, 
	`IsNumberStringUsedAsText` bool NOT NULL, 
	`SignatureOptionLoadDefaultSignature` bool NOT NULL, 
	`IsValueUsed` bool NOT NULL, 
	`ShowTime` bool NOT NULL, 
	`MemberPath` longtext, 
	PRIMARY KEY (`form_id`, `field_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_field_column_mapping`(
	`mapping_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`external_datasource_column` longtext, 
	`field_id` int NOT NULL, 
	`form_id` int NOT NULL, 
	`lookup_rule_id` int NOT NULL, 
	`position` int NOT NULL, 
	`is_column_table_expanded` smallint NOT NULL DEFAULT 0, 
	`is_trigger` smallint, 
	`Discriminator` varchar(128) NOT NULL, 
	PRIMARY KEY (`mapping_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_lookup_rules`(
	`lookup_rule_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`created_by` longtext, 
	`date_created` datetime, 
	`external_datasource_id` int, 
	`is_disabled` smallint NOT NULL, 
	`position` int NOT NULL, 
	`sort_by` longtext, 
	`is_sort_ascending` smallint NOT NULL DEFAULT 1, 
	`is_autofill_hidden` smallint NOT NULL DEFAULT 0, 
	PRIMARY KEY (`lookup_rule_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_external_datasources`(
	`datasource_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`database_id` int, 
	`table_name` longtext, 
	`stored_procedure_name` longtext, 
	`Discriminator` varchar(128) NOT NULL, 
	PRIMARY KEY (`datasource_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_external_databases`(
	`database_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`database_type` int NOT NULL, 
	`database_display_name` longtext, 
	`sql_server` longtext, 
	`sql_database` longtext, 
	`authentication` longtext, 
	`user_account` longtext, 
	`password` longtext, 
	`driver` longtext, 
	`register_time` datetime, 
	PRIMARY KEY (`database_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_external_database_security`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`database_id` int NOT NULL, 
	`user_group_id` int NOT NULL, 
	`type` TINYINT UNSIGNED NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_lookup_tokens`(
	`form_id` int NOT NULL, 
	`position` int NOT NULL, 
	`external_datasource_column` longtext, 
	`is_trigger` smallint NOT NULL DEFAULT 0, 
	`token_type` longtext, 
	`cf_lookup_rules_lookup_rule_id` int, 
	PRIMARY KEY (`form_id`, `position`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_forms`(
	`form_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`auto_index` int, 
	`custom_css` longtext, 
	`date_created` datetime, 
	`date_updated` datetime, 
	`description` longtext, 
	`form_js` longtext, 
	`form_type` int NOT NULL, 
	`form_width` int, 
	`is_triggerform` smallint NOT NULL, 
	`json_data` longtext, 
	`label_pos` longtext, 
	`label_width` int, 
	`name` longtext, 
	`preview_css` longtext, 
	`preview_logo` longtext, 
	`preview_theme_id` int, 
	`tags` longtext, 
	`theme_id` int NOT NULL, 
	`title` longtext, 
	`unique_id` CHAR(36) BINARY NOT NULL, 
	`validation_level` int NOT NULL, 
	`creator_snapshot_id` int, 
	`updater_snapshot_id` int, 
	`is_public` smallint NOT NULL DEFAULT 0, 
	`is_responsive` smallint NOT NULL DEFAULT 0, 
	`is_email_notify_set` smallint NOT NULL DEFAULT 0, 
	`is_header_shown` smallint NOT NULL DEFAULT 0, 
	`email_add` longtext, 
	`email_txt` longtext, 
	`friendly_name` longtext, 
	`custom_error_msg` longtext, 
	`pagination_options` longtext, 
	`component` longtext, 
	`wrapper` longtext, 
	`saveMode` int NOT NULL DEFAULT 0, 
	PRIMARY KEY (`form_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_step_form_mapping`(
	`step_id` int NOT NULL, 
	`process_id` int NOT NULL, 
	`form_id` int, 
	PRIMARY KEY (`process_id`, `step_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_steps`(
	`step_id` int NOT NULL, 
	`auto_offline` smallint NOT NULL, 
	`attachedToRef` int, 
	`definition_json` longtext, 
	`doc` longtext, 
	`form_id` int NOT NULL, 
	`is_deleted` smallint NOT NULL, 
	`is_inactive` smallint NOT NULL, 
	`milestone` int NOT NULL, 
	`name` longtext, 
	`process_id` int NOT NULL, 
	`rel_ms_offset_x` int NOT NULL, 
	`rel_ms_offset_y` int NOT NULL, 
	`signal_catch` int, 
	`signal_throw` int, 
	`step_sub_type` longtext, 
	`step_type` longtext, 
	`style_json` longtext, 
	`subprocess_id` int, 
	`swimming_lane` int NOT NULL, 
	`unique_id` CHAR(36) BINARY, 
	`global_lfrepo_profiles_profile_id` int, 
	PRIMARY KEY (`process_id`, `step_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_milestones`(
	`milestone_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`process_id` int NOT NULL, 
	`is_deleted` smallint NOT NULL, 
	`name` longtext, 
	`bg_color` longtext, 
	`m_order` int NOT NULL, 
	`ends_at` int NOT NULL, 
	PRIMARY KEY (`milestone_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_step_error_mapping`(
	`mapping_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`bp_id` int, 
	`process_id` int NOT NULL, 
	`step_id` int NOT NULL, 
	`custom_error_id` int, 
	`is_catch_all_errors` bool, 
	PRIMARY KEY (`mapping_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_custom_errors`(
	`error_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`bp_id` int NOT NULL, 
	`error_name` longtext, 
	`is_deleted` bool NOT NULL, 
	PRIMARY KEY (`error_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_business_processes`(
	`bp_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`custom_error_msg` longtext, 
	`date_created` datetime, 
	`date_updated` datetime, 
	`description` longtext, 
	`faq_group_id` int, 
	`faq_group_name` longtext, 
	`faq_options` int NOT NULL DEFAULT 0, 
	`friendly_name` longtext, 
	`hide_history_from_initiator` bool NOT NULL, 
	`hide_history_from_participant` bool NOT NULL, 
	`instance_data_retention_days` int, 
	`instance_stats_retention_days` int, 
	`storage_type` tinyint unsigned, 
	`instance_data_retention_enabled` bool NOT NULL, 
	`instance_stats_retention_enabled` bool NOT NULL, 
	`is_activated` smallint NOT NULL, 
	`is_archived` smallint NOT NULL, 
	`is_deleted` smallint NOT NULL, 
	`is_savetolf` smallint NOT NULL, 
	`is_savetolf_xml_included` smallint NOT NULL, 
	`is_suspend_notification_enabled` smallint NOT NULL, 
	`is_terminal_notification_enabled` smallint NOT NULL, 
	`is_triggerpublic` smallint NOT NULL, 
	`name` longtext, 
	`savetolf_format` smallint NOT NULL DEFAULT 0, 
	`status_date_updated` datetime, 
	`style_json` longtext, 
	`suspend_email_template` longtext, 
	`tenant_id` int NOT NULL, 
	`terminal_email_template` longtext, 
	`unique_id` CHAR(36) BINARY, 
	`update_option` smallint, 
	`cf_user_snapshot_id` int, 
	`creator_snapshot_id` int, 
	`status_updater_snapshot_id` int, 
	`updater_snapshot_id` int, 
	`volume_id` int, 
	`attachment_migration_status` smallint NOT NULL DEFAULT 0, 
	PRIMARY KEY (`bp_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_blobcache`(
	`key` varchar(128) NOT NULL, 
	`tenant_id` int NOT NULL, 
	`date_created` datetime NOT NULL, 
	`header` longtext, 
	`data1` longblob, 
	`data2` longblob, 
	`data3` longblob, 
	`data4` longblob, 
	`data5` longblob, 
	`persisted` bool NOT NULL, 
	`guid` CHAR(36) BINARY NOT NULL, 
	`bp_id` int, 
	`date_range` TINYINT UNSIGNED, 
	PRIMARY KEY (`key`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_canvas_thumbnail`(
	`bp_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`thumbnail` longblob, 
	`cf_business_processes_bp_id` int, 
	PRIMARY KEY (`bp_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_user_profile_by_bp`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`sid` longtext, 
	`bp_id` int NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `report_columns`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`subview_id` int, 
	`regular_column_id` int, 
	`display_name` longtext, 
	`rank` smallint NOT NULL, 
	`user_profile_by_bp_id` int, 
	`attributes_grouping_key_guid` CHAR(36) BINARY, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `report_subview`(
	`subview_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`view_id` int NOT NULL, 
	`type` int NOT NULL, 
	`style_json` longtext, 
	`filters` longtext, 
	PRIMARY KEY (`subview_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_chart_config`(
	`chart_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`bp_id` int, 
	`category_id` longtext, 
	`category_title` longtext, 
	`chart_color` int, 
	`chart_color_code` longtext, 
	`chart_title` longtext, 
	`chart_type` int, 
	`series_id` longtext, 
	`series_operation` int, 
	`series_title` longtext, 
	`show_chart_or_report` int, 
	`show_data_marker` bool, 
	`subview_id` int, 
	PRIMARY KEY (`chart_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_view_profile_by_bp`(
	`view_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`external` longtext, 
	`include_archived_instance` bool NOT NULL, 
	`is_deleted` bool NOT NULL, 
	`unique_id` CHAR(36) BINARY NOT NULL, 
	`view_name` longtext, 
	`last_updated` datetime, 
	`created_by` int, 
	PRIMARY KEY (`view_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_view_security`(
	`view_id` int NOT NULL, 
	`user_group_id` int NOT NULL, 
	`type` TINYINT UNSIGNED NOT NULL, 
	PRIMARY KEY (`view_id`, `user_group_id`, `type`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `report_aggregations`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`subview_id` int NOT NULL, 
	`aggregate_type` int NOT NULL, 
	`display_name` longtext, 
	`aggregation_column_id` int, 
	`attributes_grouping_key_guid` CHAR(36) BINARY, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `report_grouping_keys`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`subview_id` int NOT NULL, 
	`groupby_column_id` int, 
	`also_by_year` bool NOT NULL, 
	`attributes_grouping_key_guid` CHAR(36) BINARY, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `report_grouping_modifiers`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`group_id` int NOT NULL, 
	`modifier` int NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `report_sorting`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`subview_id` int NOT NULL, 
	`regular_column_id` int, 
	`direction` int NOT NULL, 
	`priority` smallint, 
	`attributes_grouping_key_guid` CHAR(36) BINARY, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `task_shown_columns`(
	`user_id` int NOT NULL, 
	`column_name` varchar(128) NOT NULL, 
	`rank` int NOT NULL, 
	`user_profile_id` int NOT NULL, 
	PRIMARY KEY (`user_id`, `user_profile_id`, `column_name`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `dashboard`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`bp_id` int NOT NULL, 
	`type` int NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `dashboard_security`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`dash_id` int NOT NULL, 
	`type` tinyint unsigned NOT NULL, 
	`user_group_id` int NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `prediction_options`(
	`bp_id` int NOT NULL, 
	`enable_predictions` bool NOT NULL, 
	`exclude_weekends` bool NOT NULL, 
	PRIMARY KEY (`bp_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `static_report_process_mapping`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`sr_id` int NOT NULL, 
	`bp_id` int NOT NULL, 
	`bp_name` longtext, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_static_reports`(
	`sr_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`chart_config` longtext, 
	`chart_type` TINYINT UNSIGNED, 
	`cols` longtext, 
	`created_at` datetime NOT NULL, 
	`created_by` longtext, 
	`created_by_sid` longtext, 
	`name` longtext, 
	`sr_def_name` longtext, 
	`status` int NOT NULL, 
	`total` longtext, 
	`type` int NOT NULL, 
	PRIMARY KEY (`sr_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `static_report_favs`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`user_id` int NOT NULL, 
	`sr_id` int NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `static_report_security`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`type` TINYINT UNSIGNED NOT NULL, 
	`sr_id` int NOT NULL, 
	`user_group_sid` longtext, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_step_workflow_mapping`(
	`step_id` int NOT NULL, 
	`process_id` int NOT NULL, 
	`workflow_server_id` int, 
	PRIMARY KEY (`process_id`, `step_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `workflow_server`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`workflow_host` longtext, 
	`useSSL` bool NOT NULL DEFAULT 0, 
	`is_deleted` bool NOT NULL DEFAULT 0, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_swimming_lanes`(
	`swimming_lane_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`process_id` int NOT NULL, 
	`is_deleted` smallint NOT NULL, 
	`name` longtext, 
	`bg_color` longtext, 
	`s_order` int NOT NULL, 
	`config_json` longtext, 
	`ends_at` int NOT NULL, 
	PRIMARY KEY (`swimming_lane_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_task_reminders`(
	`reminder_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`process_id` int NOT NULL, 
	`step_id` int NOT NULL, 
	`name` longtext, 
	`timer_definition` longtext, 
	`email_definition` longtext, 
	`unique_id` CHAR(36) BINARY, 
	`is_deleted` bool NOT NULL, 
	PRIMARY KEY (`reminder_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `task_reminder_timers`(
	`timer_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`process_id` int NOT NULL, 
	`reminder_id` int NOT NULL, 
	`main_instance_id` int NOT NULL, 
	`worker_instance_id` int NOT NULL, 
	`triggered_by` int, 
	PRIMARY KEY (`timer_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_worker_instances`(
	`instance_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`instance_type` int NOT NULL, 
	`ref_instance_id` int, 
	`bp_instance_id` int NOT NULL, 
	`current_process_id` int NOT NULL, 
	`current_step_id` int NOT NULL, 
	`status` int NOT NULL, 
	`update_date` datetime, 
	`updated_by_snapshotid` int, 
	`parent_instance_id` int, 
	`is_tobeterminated` smallint NOT NULL, 
	`group_id` int, 
	`deprecated_current_priority` TINYINT UNSIGNED NOT NULL, 
	`IsToBeTerminated` bool NOT NULL, 
	`IsChanged` bool NOT NULL, 
	`WriteBackToDb` bool NOT NULL, 
	`ToBeDeleted` bool NOT NULL, 
	`AllowedToGetSubsequentStep` bool NOT NULL, 
	`ExecuteCurrentStep` bool NOT NULL, 
	`AttachToPersistentLayer` bool NOT NULL, 
	PRIMARY KEY (`instance_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_main_instances`(
	`bp_instance_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`ref_bp_instance_id` int NOT NULL, 
	`process_id` int NOT NULL, 
	`start_date` datetime, 
	`end_date` datetime, 
	`status` int NOT NULL, 
	`title` longtext, 
	`user_snapshot_id` int NOT NULL, 
	`lastacted_snapshot_id` int, 
	`lastacted_comment` longtext, 
	`lastacted_date` datetime, 
	`bp_name` longtext, 
	`submission_data_removed` bool NOT NULL, 
	`stats_removed` bool NOT NULL, 
	PRIMARY KEY (`bp_instance_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `bp_instance_error`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`bp_instance_id` int NOT NULL, 
	`date` datetime NOT NULL, 
	`message` longtext, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_submissions`(
	`submission_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`action` longtext, 
	`bp_instance_id` int, 
	`comment` longtext, 
	`date_created` datetime NOT NULL, 
	`ip_address` longtext, 
	`ip_address_internal` longtext, 
	`prev_submission_id` int, 
	`process_id` int, 
	`sid` longtext, 
	`unique_id` CHAR(36) BINARY NOT NULL, 
	`user_snapshot_id` int NOT NULL, 
	`step_id` int, 
	`draft_contains` longtext, 
	`draft_email` longtext, 
	`draft_name` longtext, 
	`draft_pwd` longtext, 
	`form_id` int, 
	`priority` tinyint unsigned NOT NULL DEFAULT 0, 
	`status` int NOT NULL DEFAULT 0, 
	`Discriminator` varchar(128) NOT NULL, 
	`cf_bp_worker_instnc_to_resume_resume_id` varchar(128), 
	`submission_worker_instance_history_history_id` int, 
	`step_start_date` datetime, 
	PRIMARY KEY (`submission_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_data`(
	`bp_data_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`attribute_id` int NOT NULL, 
	`member_path` longtext, 
	`repeat_id` int NOT NULL, 
	`submission_id` int NOT NULL, 
	`value` longtext, 
	PRIMARY KEY (`bp_data_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_attachment_data`(
	`attachment_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`deleted_on` int, 
	`file_name` longtext, 
	`file_unique_id` CHAR(36) BINARY, 
	`is_deleted` bool NOT NULL, 
	`storage_type` int NOT NULL, 
	`volume_id` int NOT NULL, 
	`length` bigint, 
	`attachment` longblob, 
	`uploaded_time` datetime, 
	`lf_entry_id` int, 
	PRIMARY KEY (`attachment_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `formatted_variables`(
	`bp_data_id` int NOT NULL, 
	`attribute_id` int NOT NULL, 
	`bp_instance_id` int NOT NULL, 
	`value_string` longtext, 
	`value_decimal` decimal( 18, 2 ) , 
	`value_time` time, 
	`value_datetime` datetime, 
	`value_repeat` int, 
	PRIMARY KEY (`bp_data_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `list_variable_entries`(
	`entry_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`bp_instance_id` int NOT NULL, 
	`bp_data_id` int NOT NULL, 
	`attribute_id` int NOT NULL, 
	`name` longtext, 
	`is_checked` bool NOT NULL, 
	`is_other` bool NOT NULL, 
	PRIMARY KEY (`entry_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_worker_instnc_to_resume_archive`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`worker_instance_id` int NOT NULL, 
	`step_id` int NOT NULL, 
	`step_name` longtext, 
	`form_id` int, 
	`resume_count` int NOT NULL, 
	`resume_id` longtext, 
	`status` int NOT NULL, 
	`archived_by` int, 
	`team_id` int, 
	`owner_snapshot_id` int, 
	`due_date` datetime, 
	`current_priority` TINYINT UNSIGNED NOT NULL, 
	`archive_reason` int NOT NULL, 
	`submission_id` int, 
	`cf_user_snapshot_id` int, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_worker_instance_history`(
	`history_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`actor_snapshot_id` int, 
	`approver_id` int, 
	`archived_worker_instnc_to_resume` int, 
	`assigned_comment` longtext, 
	`assigned_resume_id` longtext, 
	`current_priority` int NOT NULL, 
	`due_date` datetime, 
	`external_op` longtext, 
	`external_op_data1` longtext, 
	`finish_date` datetime, 
	`instance_id` int NOT NULL, 
	`process_id` int NOT NULL, 
	`reminder_id` int, 
	`sid` longtext, 
	`start_date` datetime, 
	`status` longtext, 
	`step_id` int NOT NULL, 
	`submission_id` int, 
	`target_snapshot_id` int, 
	`task_first_assigned_date` datetime, 
	`team_id` int, 
	`cf_bp_worker_instnc_to_resume_archive_id` int, 
	PRIMARY KEY (`history_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `task_metrics_mapping`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`history_id` int NOT NULL, 
	`instance_id` int NOT NULL, 
	`step_id` int NOT NULL, 
	`process_id` int NOT NULL, 
	`origin_step_name` longtext, 
	`creation_date` datetime NOT NULL, 
	`last_assigned_start_date` datetime, 
	`last_assigned_finish_date` datetime, 
	`last_assigned_resume_id` longtext, 
	`last_assigned_status` longtext, 
	`last_assigned_target_snapshot` int, 
	`last_assigned_team_id` int, 
	`last_assigned_owner_snapshot_id` int, 
	`bp_id` int NOT NULL, 
	`status` longtext, 
	`due_date` datetime, 
	`finish_date` datetime, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `team`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`avatar_id` int, 
	`created_by_snapshot_id` int NOT NULL, 
	`date_created` datetime, 
	`date_updated` datetime, 
	`description` longtext, 
	`is_deleted` bool NOT NULL, 
	`name` longtext, 
	`settings` bigint NOT NULL DEFAULT 0, 
	`tenant_id` int NOT NULL, 
	`updated_by_snapshotid` int, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_instance_approvers`(
	`approver_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`resume_id` varchar(128), 
	`is_group` smallint NOT NULL, 
	`user_snapshot_id` int, 
	`team_id` int, 
	PRIMARY KEY (`approver_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_worker_instnc_to_resume`(
	`resume_id` varchar(128) NOT NULL, 
	`assign_date` datetime, 
	`current_priority` TINYINT UNSIGNED NOT NULL, 
	`date_created` datetime, 
	`draft_id` int, 
	`due_date` datetime, 
	`form_id` int, 
	`last_submission_id` int, 
	`owner_snapshot_id` int, 
	`resume_count` int NOT NULL, 
	`status` int NOT NULL, 
	`step_id` int NOT NULL, 
	`step_name` longtext, 
	`team_id` int, 
	`worker_instance_id` int NOT NULL, 
	PRIMARY KEY (`resume_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_triggers`(
	`trigger_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`trigger_type` int NOT NULL, 
	`process_id` int NOT NULL, 
	`step_id` int NOT NULL, 
	`resume_id` varchar(128), 
	`due_date` datetime, 
	`current_priority` TINYINT UNSIGNED NOT NULL, 
	`condition_expression` longtext, 
	`signal_id_listened` int, 
	`is_deleted` smallint NOT NULL, 
	PRIMARY KEY (`trigger_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_trigger_history`(
	`trigger_history_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`trigger_id` int NOT NULL, 
	`trigger_date` datetime NOT NULL, 
	PRIMARY KEY (`trigger_history_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_instance_approvers_archive`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`approver_id` int NOT NULL, 
	`is_group` smallint NOT NULL, 
	`user_snapshot_id` int, 
	`resume_id` longtext, 
	`team_id` int, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `round_robin_distribution`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`last_updated` datetime, 
	`prev_order` int NOT NULL, 
	`team_id` int NOT NULL, 
	`process_id` int NOT NULL, 
	`step_id` int NOT NULL, 
	`prev_user_id` int, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `distribution_order`(
	`round_robin_distribution_id` int NOT NULL, 
	`user_id` int NOT NULL, 
	`order` int NOT NULL, 
	PRIMARY KEY (`round_robin_distribution_id`, `user_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `team_member`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`admin_rights` bigint NOT NULL, 
	`date_updated` datetime, 
	`is_deleted` bool NOT NULL, 
	`join_date` datetime NOT NULL, 
	`leave_date` datetime, 
	`member_rights` bigint NOT NULL, 
	`team_id` int NOT NULL, 
	`type` TINYINT UNSIGNED NOT NULL, 
	`updated_by_snapshotid` int NOT NULL, 
	`user_group_id` int NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `team_role`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`date_updated` datetime, 
	`description` longtext, 
	`is_deleted` bool NOT NULL, 
	`name` longtext, 
	`team_id` int NOT NULL, 
	`updated_by_snapshotid` int, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `worker_instance_history_extended_data`(
	`history_id` int NOT NULL, 
	`routing_xml` longtext, 
	`history_context` longtext, 
	PRIMARY KEY (`history_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_payment_history`(
	`transaction_id` varchar(255) NOT NULL, 
	`amount` decimal(18,2) NOT NULL, 
	`currency` int NOT NULL, 
	`merchant_id` longtext, 
	`payment_gateway_id` int NOT NULL, 
	`submission_id` int NOT NULL, 
	`transaction_status` smallint NOT NULL, 
	`Payment_gateway_type` int NOT NULL, 
	PRIMARY KEY (`transaction_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `payment_gateway`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`tenant_id` int NOT NULL, 
	`gateway_type` int NOT NULL, 
	`merchant_id` longtext, 
	`private_key` longtext, 
	`public_key` longtext, 
	`currency` int, 
	`is_sandbox` smallint NOT NULL, 
	`api_login_key` longtext, 
	`transaction_key` longtext, 
	`opt_card_code` smallint, 
	`opt_zip_code` smallint, 
	`opt_full_name` smallint, 
	`name` longtext, 
	`is_deleted` bool NOT NULL, 
	`opt_b_company` smallint, 
	`opt_b_address` smallint, 
	`opt_b_city` smallint, 
	`opt_b_state` smallint, 
	`opt_b_country` smallint, 
	`opt_b_phone` smallint, 
	`opt_b_fax` smallint, 
	`opt_b_email` smallint, 
	`opt_b_customer_id` smallint, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `submission_extended_data`(
	`submission_id` int NOT NULL, 
	`choice` longtext, 
	PRIMARY KEY (`submission_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `main_instance_variable_data`(
	`bp_data_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`bp_instance_id` int NOT NULL, 
	`attribute_id` int NOT NULL, 
	`value` longtext, 
	`member_path` longtext, 
	`member_type` int NOT NULL, 
	PRIMARY KEY (`bp_data_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `main_instance_extended_data`(
	`bp_instance_id` int NOT NULL, 
	`routing_xml` longtext, 
	PRIMARY KEY (`bp_instance_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `simulation_task`(
	`task_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`process_id` int NOT NULL, 
	`step_id` int NOT NULL, 
	`duration_param` int NOT NULL, 
	`due_date_param` int NOT NULL, 
	`priority_rule` int NOT NULL, 
	`task_type` int NOT NULL, 
	`resource_list` longtext, 
	PRIMARY KEY (`task_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_rules`(
	`rule_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`category` int NOT NULL, 
	`criteria_expression` longtext, 
	`form_id` int NOT NULL, 
	`is_disabled` bool NOT NULL, 
	`num` int NOT NULL, 
	`operator` longtext, 
	PRIMARY KEY (`rule_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_rule_criterion`(
	`rule_id` int NOT NULL, 
	`position` int NOT NULL, 
	`answer` longtext, 
	`field_id` int NOT NULL, 
	`type` longtext, 
	`operator` longtext, 
	PRIMARY KEY (`rule_id`, `position`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_rule_target`(
	`rule_id` int NOT NULL, 
	`position` int NOT NULL, 
	`action` longtext, 
	`button_name` longtext, 
	`css_classes` longtext, 
	`field_id` int NOT NULL, 
	`hidden_behavior` smallint, 
	`type` longtext, 
	`validation_requirement` longtext, 
	`validation_type` smallint, 
	PRIMARY KEY (`rule_id`, `position`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_theme`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`css` longtext, 
	`json` longtext, 
	`logo_id` int, 
	`name` longtext, 
	`show` int, 
	`theme_sub_type` int NOT NULL, 
	`type` longtext, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `logo`(
	`logo_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`unique_id` CHAR(36) BINARY NOT NULL, 
	PRIMARY KEY (`logo_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `file_table`(
	`unique_id` CHAR(36) BINARY NOT NULL, 
	`file_name` longtext, 
	`file_type` longtext, 
	`created_by_snapshot_id` int NOT NULL, 
	`date_created` datetime NOT NULL, 
	`data` longblob, 
	PRIMARY KEY (`unique_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `modern_form_image_mapping`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`modern_form_id` int NOT NULL, 
	`logo_id` int NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `modern_theme_image_mapping`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`modern_theme_id` int NOT NULL, 
	`logo_id` int NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_transitions`(
	`process_id` int NOT NULL, 
	`source_step_id` int NOT NULL, 
	`target_step_id` int NOT NULL, 
	`name` longtext, 
	`is_default` smallint, 
	`definition_json` longtext, 
	`style_json` longtext, 
	`dataset_typed_formula_id` int, 
	`priority` int NOT NULL, 
	`IsDefault` bool NOT NULL, 
	PRIMARY KEY (`process_id`, `source_step_id`, `target_step_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `list`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`name` longtext, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `list_option`(
	`option_id` varchar(128) NOT NULL, 
	`list_id` int NOT NULL, 
	`text` longtext, 
	`calculated_value_type` int NOT NULL, 
	`string_value` longtext, 
	`date_value` datetime, 
	`numeric_value` decimal( 18, 2 ), 
	PRIMARY KEY (`option_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `relationship`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`entity_from_id` int NOT NULL, 
	`member_from_id` int, 
	`entity_to_id` int NOT NULL, 
	`member_to_id` int, 
	`relationship_type` int NOT NULL, 
	`bidirection` bool NOT NULL, 
	`name` longtext, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `dashboardcf_users`(
	`dashboard_id` int NOT NULL, 
	`user_id` int NOT NULL, 
	PRIMARY KEY (`dashboard_id`, `user_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_business_processescf_external_datasources`(
	`bp_id` int NOT NULL, 
	`datasource_id` int NOT NULL, 
	PRIMARY KEY (`bp_id`, `datasource_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_business_processesglobal_lfrepo_profiles`(
	`bp_id` int NOT NULL, 
	`profile_id` int NOT NULL, 
	PRIMARY KEY (`bp_id`, `profile_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_userscf_usergroups`(
	`user_id` int NOT NULL, 
	`group_id` int NOT NULL, 
	PRIMARY KEY (`user_id`, `group_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `dashboards_by_user`(
	`dashboard_id` int NOT NULL, 
	`user_id` int NOT NULL, 
	`settings_json` longtext, 
	PRIMARY KEY (`dashboard_id`, `user_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `prediction_engine_security`(
	`id` CHAR(36) BINARY NOT NULL, 
	`engine_id` CHAR(36) BINARY NOT NULL, 
	`group_id` int, 
	`user_id` int, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_usergroups`(
	`group_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`friendly_name` longtext, 
	`full_group_name` longtext, 
	`group_type` longtext, 
	`is_activated` smallint NOT NULL, 
	`member_sync_date` datetime, 
	`sid` longtext, 
	PRIMARY KEY (`group_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `prediction_engines`(
	`id` CHAR(36) BINARY NOT NULL, 
	`type` TINYINT UNSIGNED NOT NULL, 
	`name` longtext, 
	`creation_date` datetime NOT NULL, 
	`update_date` datetime NOT NULL, 
	`creator` int NOT NULL, 
	`access_key` longtext, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_user_profile`(
	`sid` varchar(128) NOT NULL, 
	`fav_bp_list` longtext, 
	`my_task_col_width` longtext, 
	`my_history_col_width` longtext, 
	`show_pm_palette` smallint NOT NULL, 
	`tz_setting` longtext, 
	`fav_view_list` longtext, 
	`home_page` longtext, 
	`my_task_hash` longtext, 
	`my_instance_hash` longtext, 
	`manage_hash` longtext, 
	`my_task_groupby` longtext, 
	`manage_sortby` longtext, 
	`user_id` int NOT NULL, 
	`notification_options` int NOT NULL, 
	`process_metrics_info` longtext, 
	`inbox_settings_json` longtext, 
	`approval_settings_json` longtext, 
	`mobile_inbox_settings` longtext, 
	`notification_report_split` bool, 
	`electronic_signature_data_url` longtext, 
	`electronic_signature_signature_type` int NOT NULL, 
	`electronic_signature_type_font` int NOT NULL, 
	`electronic_signature_type_name` longtext, 
	PRIMARY KEY (`sid`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `email_report_timer`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`scheduling_id` int NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `report_email_scheduling_favs`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`scheduling_id` int NOT NULL, 
	`user_id` int NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_non_executables`(
	`process_id` int NOT NULL, 
	`object_id` int NOT NULL, 
	`definition_json` longtext, 
	`style_json` longtext, 
	PRIMARY KEY (`process_id`, `object_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `business_rule`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`label` longtext, 
	`script` longtext, 
	`team_id` int, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cached_overdue_predictions`(
	`history_id` int NOT NULL, 
	`overdue_chance` decimal( 18, 2 )  NOT NULL, 
	`update_date` datetime NOT NULL, 
	`exclude_weekends` bool NOT NULL, 
	PRIMARY KEY (`history_id`, `exclude_weekends`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_authorization_objects`(
	`authorization_object_id` varchar(128) NOT NULL, 
	`object_description` longtext, 
	PRIMARY KEY (`authorization_object_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_convergence`(
	`bp_instance_id` int NOT NULL, 
	`process_id` int NOT NULL, 
	`step_id` int NOT NULL, 
	`previous_step_id` int NOT NULL, 
	PRIMARY KEY (`bp_instance_id`, `process_id`, `step_id`, `previous_step_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_converging_instances`(
	`bp_instance_id` int NOT NULL, 
	`process_id` int NOT NULL, 
	`step_id` int NOT NULL, 
	`worker_instance_id` int NOT NULL, 
	`converging_starttime` datetime, 
	PRIMARY KEY (`bp_instance_id`, `process_id`, `step_id`, `worker_instance_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_signals`(
	`signal_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`is_deleted` smallint NOT NULL, 
	`name` longtext, 
	`process_id` int NOT NULL, 
	`s_order` int NOT NULL, 
	PRIMARY KEY (`signal_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_download_authkey`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`authkey` longtext, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_emails`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`form_id` int NOT NULL, 
	`step_num` int NOT NULL, 
	`title` longtext, 
	`recipients` longtext, 
	`sender` longtext, 
	`subject` longtext, 
	`body` longtext, 
	`property` longtext, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_forms_updated_info`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_group_whitelist`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`name` longtext, 
	`sid` longtext, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_ldap_server_profiles`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`auth_data` longtext, 
	`password` longtext, 
	`profile_id` int NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_lfdb`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`lf_datasource` longtext, 
	`lf_repo` longtext, 
	`lf_server` longtext, 
	`lf_ssl` int, 
	`root_folder` longtext, 
	`savetolf_account` longtext, 
	`savetolf_password` longtext, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_options`(
	`optionname` varchar(128) NOT NULL, 
	`optionvalue` longtext, 
	PRIMARY KEY (`optionname`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_session_variables`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_settings`(
	`id` int NOT NULL, 
	`setting` longtext, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_static_report_data`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`sr_id` int NOT NULL, 
	`data` longtext, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_stl_access_tokens`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`token` CHAR(36) BINARY NOT NULL, 
	`value` longtext, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_templates`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`bizprocess_applied` int, 
	`body` longtext, 
	`subject` longtext, 
	`templates_type` int NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_tenant_group_mapping`(
	`tenant_group_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`role_id` int NOT NULL, 
	`group_id` int NOT NULL, 
	`tenant_id` int NOT NULL, 
	PRIMARY KEY (`tenant_group_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_thumbnails`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_timers`(
	`timer_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`main_instance_id` int, 
	`process_id` int NOT NULL, 
	`status` int NOT NULL, 
	`step_id` int NOT NULL, 
	`trigger_para_json` longtext, 
	`trigger_type` longtext, 
	`worker_instance_id` int NOT NULL, 
	PRIMARY KEY (`timer_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_usergroups_in_role`(
	`group_role_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`bizprocess_applied` int NOT NULL, 
	`group_id` int NOT NULL, 
	`role_id` int NOT NULL, 
	PRIMARY KEY (`group_role_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_volume_migration`(
	`migration_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`error_message` longtext, 
	`status` int NOT NULL, 
	`bp_id` int NOT NULL, 
	`dest_volume_id` int, 
	`start_time` datetime, 
	`finish_time` datetime, 
	`migrated_count` int NOT NULL DEFAULT 0, 
	PRIMARY KEY (`migration_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_volume_security`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_volumes`(
	`volume_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`volume_name` longtext, 
	`volume_path` longtext, 
	PRIMARY KEY (`volume_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `dashboard_favs`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `draft_lockout_data`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`submission_id` int NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `email_approval_to_resume`(
	`resume_id` varchar(128) NOT NULL, 
	`action_name` longtext, 
	`action_by` int, 
	`action_time` datetime, 
	PRIMARY KEY (`resume_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `global_lfrepo_profiles`(
	`profile_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`name` longtext, 
	`server` longtext, 
	`repository` longtext, 
	`username` longtext, 
	`password` longtext, 
	`ssl` bool NOT NULL, 
	PRIMARY KEY (`profile_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `global_lfrepo_profile_security`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`profile_id` int NOT NULL, 
	`user_group_id` int NOT NULL, 
	`type` int NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `landing`(
	`landing_id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`name` longtext, 
	`friendly_name` longtext, 
	`json_data` longtext, 
	PRIMARY KEY (`landing_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `simulation_beta_distribution`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`alpha` int NOT NULL, 
	`beta` int NOT NULL, 
	`lower_bound` int NOT NULL, 
	`upper_bound` int NOT NULL, 
	`average` double NOT NULL, 
	`exclude_weekend` int NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `simulation_bp_definition`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`simulation_definition` longtext, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `simulation_configuration`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`simulation_config` longtext, 
	`end_date` datetime, 
	`startby` longtext, 
	`create_date` datetime NOT NULL, 
	`simulation_bp_definition_id` int NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `simulation_transitions`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`origin` int NOT NULL, 
	`destination` int NOT NULL, 
	`probability` double NOT NULL, 
	`arc_type` int NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `submission_recovery`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`date_saved` datetime NOT NULL, 
	`unique_id` CHAR(36) BINARY, 
	`xml_content` longtext, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `wfcallback_recovery`(
	`id` int NOT NULL AUTO_INCREMENT UNIQUE, 
	`date_saved` datetime NOT NULL, 
	`unique_id` CHAR(36) BINARY, 
	`xml_content` longtext, 
	`type` int NOT NULL, 
	PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_formscf_bp_processes`(
	`cf_forms_form_id` int NOT NULL, 
	`cf_bp_processes_process_id` int NOT NULL, 
	PRIMARY KEY (`cf_forms_form_id`, `cf_bp_processes_process_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_view_profile_by_bpcf_business_processes`(
	`cf_view_profile_by_bp_view_id` int NOT NULL, 
	`cf_business_processes_bp_id` int NOT NULL, 
	PRIMARY KEY (`cf_view_profile_by_bp_view_id`, `cf_business_processes_bp_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `cf_bp_data_attachment_mapping`(
	`bp_data_id` int NOT NULL, 
	`attachment_id` int NOT NULL, 
	PRIMARY KEY (`bp_data_id`, `attachment_id`), 
	FOREIGN KEY (`bp_data_id`) REFERENCES `cf_bp_data` (`bp_data_id`) ON DELETE CASCADE, 
	FOREIGN KEY (`attachment_id`) REFERENCES `cf_bp_attachment_data` (`attachment_id`) ON DELETE CASCADE) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS `team_roleteam_member`(
	`team_role_id` int NOT NULL, 
	`team_member_id` int NOT NULL, 
	PRIMARY KEY (`team_role_id`, `team_member_id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- cf_boolean: the values 0 and 1 as TINYINT(1), joined by views whose flags MySql.Data must read as bool.
CREATE TABLE IF NOT EXISTS `cf_boolean`(`value` TINYINT(1) NOT NULL, PRIMARY KEY (`value`)) ENGINE=InnoDB;
INSERT IGNORE INTO cf_boolean (value) VALUES (0), (1);

-- main_instance_data: a read-only view of a main instance with its process, business process and initiator.
CREATE OR REPLACE VIEW `main_instance_data` AS
SELECT mi.bp_instance_id,
       he.value AS has_error,
       mi.process_id,
       p.process_name,
       COALESCE(p.bp_id, 0) AS bp_id,
       (SELECT s.ip_address FROM cf_submissions s WHERE s.bp_instance_id = mi.bp_instance_id ORDER BY s.submission_id LIMIT 1) AS initiator_ip_address,
       mi.lastacted_date AS last_updated,
       mi.start_date,
       mi.end_date,
       ar.value AS is_archived,
       mi.title,
       u.user_id AS snapshot_user_id,
       u.username AS snapshot_username,
       u.displayname AS snapshot_displayname,
       u.sid AS snapshot_sid,
       u.email AS snapshot_email,
       mi.status
FROM cf_bp_main_instances mi
LEFT JOIN cf_bp_processes p ON p.process_id = mi.process_id
LEFT JOIN cf_business_processes bp ON bp.bp_id = p.bp_id
LEFT JOIN cf_user_snapshot u ON u.id = mi.user_snapshot_id
JOIN cf_boolean he ON he.value = EXISTS (SELECT 1 FROM bp_instance_error e WHERE e.bp_instance_id = mi.bp_instance_id)
JOIN cf_boolean ar ON ar.value = (COALESCE(bp.is_archived, 0) <> 0);

-- worker_instance_data: a read-only view of a task of a main instance with its worker instance, step, form and
-- owner; get_approvers: the task has an owner or approvers to list.
CREATE OR REPLACE VIEW `worker_instance_data` AS
SELECT r.resume_id,
       w.bp_instance_id,
       f.name AS form_name,
       ga.value AS get_approvers,
       ms.name AS milestone_name,
       r.date_created AS start_date,
       w.status,
       sd.value AS step_deleted,
       s.name AS step_name,
       s.step_sub_type,
       s.step_type,
       u.displayname AS task_owner_displayname,
       u.user_id AS task_owner_user_id,
       u.username AS task_owner_username,
       w.instance_id AS worker_id,
       w.parent_instance_id,
       pw.status AS parent_status
FROM cf_bp_worker_instnc_to_resume r
JOIN cf_bp_worker_instances w ON w.instance_id = r.worker_instance_id
JOIN cf_bp_steps s ON s.process_id = w.current_process_id AND s.step_id = r.step_id
LEFT JOIN cf_bp_milestones ms ON ms.milestone_id = s.milestone
LEFT JOIN cf_forms f ON f.form_id = r.form_id
LEFT JOIN cf_user_snapshot u ON u.id = r.owner_snapshot_id
LEFT JOIN cf_bp_worker_instances pw ON pw.instance_id = w.parent_instance_id
JOIN cf_boolean sd ON sd.value = (s.is_deleted <> 0)
JOIN cf_boolean ga ON ga.value = (r.owner_snapshot_id IS NOT NULL OR EXISTS (SELECT 1 FROM cf_bp_instance_approvers a WHERE a.resume_id = r.resume_id));

-- T-SQL built-in that given SQL calls.
CREATE OR REPLACE FUNCTION GETUTCDATE() RETURNS DATETIME NOT DETERMINISTIC RETURN UTC_TIMESTAMP();

DELIMITER //
-- A branch reaches an inclusive merge step: records the incoming branch (by its previous step) and the
-- waiting worker instance. Answers 1 (the merge step has a branch waiting).
CREATE OR REPLACE FUNCTION AddNewConvergingInfo(p_bp_instance_id DECIMAL(18,0), p_process_id DECIMAL(18,0),
    p_step_id DECIMAL(18,0), p_prev_step_id DECIMAL(18,0), p_worker_instance_id DECIMAL(18,0)) RETURNS INT
MODIFIES SQL DATA
BEGIN
    INSERT IGNORE INTO cf_bp_convergence (bp_instance_id, process_id, step_id, previous_step_id)
        VALUES (p_bp_instance_id, p_process_id, p_step_id, p_prev_step_id);
    INSERT IGNORE INTO cf_bp_converging_instances (bp_instance_id, process_id, step_id, worker_instance_id, converging_starttime)
        VALUES (p_bp_instance_id, p_process_id, p_step_id, p_worker_instance_id, UTC_TIMESTAMP(6));
    RETURN 1;
END //

-- Whether every active incoming branch of an inclusive merge step has arrived: 1 when the number of
-- branches recorded reaches total_branch_count, and the branch records of that step are then cleared so
-- the step can converge again; 0 otherwise.
CREATE OR REPLACE FUNCTION CheckToResetConvergingInfo(p_bp_instance_id DECIMAL(18,0), p_process_id DECIMAL(18,0),
    p_step_id DECIMAL(18,0), p_total_branch_count DECIMAL(18,0)) RETURNS INT
MODIFIES SQL DATA
BEGIN
    DECLARE arrived INT;
    SELECT COUNT(DISTINCT previous_step_id) INTO arrived FROM cf_bp_convergence
        WHERE bp_instance_id = p_bp_instance_id AND process_id = p_process_id AND step_id = p_step_id;
    IF arrived >= p_total_branch_count THEN
        DELETE FROM cf_bp_convergence
            WHERE bp_instance_id = p_bp_instance_id AND process_id = p_process_id AND step_id = p_step_id;
        DELETE FROM cf_bp_converging_instances
            WHERE bp_instance_id = p_bp_instance_id AND process_id = p_process_id AND step_id = p_step_id;
        RETURN 1;
    END IF;
    RETURN 0;
END //
DELIMITER ;

-- EF canonical date functions, which MySql.Data.Entity 6.9.5 sends as plain calls (DbFunctions.AddHours, AddMinutes, DiffSeconds).
CREATE OR REPLACE FUNCTION AddHours(d DATETIME, n INT) RETURNS DATETIME DETERMINISTIC RETURN d + INTERVAL n HOUR;
CREATE OR REPLACE FUNCTION AddMinutes(d DATETIME, n INT) RETURNS DATETIME DETERMINISTIC RETURN d + INTERVAL n MINUTE;
CREATE OR REPLACE FUNCTION DiffSeconds(s DATETIME, e DATETIME) RETURNS INT DETERMINISTIC RETURN TIMESTAMPDIFF(SECOND, s, e);

-- The store functions of CustomDbFunctions (008).
DELIMITER //
-- Seconds from s to e that fall on Monday to Friday.
CREATE OR REPLACE FUNCTION DiffSecondsSkipExcluded(s DATETIME, e DATETIME) RETURNS INT DETERMINISTIC
BEGIN
    DECLARE total BIGINT DEFAULT 0;
    DECLARE d DATETIME;
    DECLARE next_day DATETIME;
    IF s IS NULL OR e IS NULL THEN
        RETURN NULL;
    END IF;
    SET d = s;
    WHILE d < e DO
        SET next_day = LEAST(CAST(DATE(d) AS DATETIME) + INTERVAL 1 DAY, e);
        IF DAYOFWEEK(d) NOT IN (1, 7) THEN
            SET total = total + TIMESTAMPDIFF(SECOND, d, next_day);
        END IF;
        SET d = next_day;
    END WHILE;
    RETURN total;
END //

-- When a worker instance was last assigned at a step: the start of its latest history row there.
CREATE OR REPLACE FUNCTION GetTaskMostRecentAssignedDate(instanceId INT, stepId INT) RETURNS DATETIME
READS SQL DATA
BEGIN
    RETURN (SELECT MAX(start_date) FROM cf_bp_worker_instance_history WHERE instance_id = instanceId AND step_id = stepId);
END //
DELIMITER ;

-- Stored procedures the context calls. A SQL Server table-valued id list arrives as a comma-separated string.
DELIMITER //
-- Sets the due date (EditDueDate) or the priority (EditPriority) of the given tasks; one row a task, result
-- NULL when it was changed, 'NotFound' when no task has that id.
CREATE OR REPLACE PROCEDURE Forms_EditTaskProperty(IN actorSnapshotId INT, IN comment LONGTEXT, IN property VARCHAR(32),
    IN dueDate DATETIME, IN priority INT, IN resumeIds LONGTEXT)
BEGIN
    IF property = 'EditDueDate' THEN
        UPDATE cf_bp_worker_instnc_to_resume SET due_date = dueDate WHERE FIND_IN_SET(resume_id, resumeIds);
    ELSEIF property = 'EditPriority' THEN
        UPDATE cf_bp_worker_instnc_to_resume SET current_priority = priority WHERE FIND_IN_SET(resume_id, resumeIds);
    END IF;
    SELECT ids.id AS resume_id, 0 AS submission_id, IF(r.resume_id IS NULL, 'NotFound', NULL) AS result
    FROM JSON_TABLE(CONCAT('["', REPLACE(resumeIds, ',', '","'), '"]'), '$[*]' COLUMNS (id VARCHAR(128) PATH '$')) ids
    LEFT JOIN cf_bp_worker_instnc_to_resume r ON r.resume_id = ids.id;
END //

-- Renames drafts; one row a submission, result NULL when renamed, 'NotDraft' when it is no draft.
-- Status 1 is SubmissionStatus.Draft.
CREATE OR REPLACE PROCEDURE Forms_RenameDraft(IN draftName LONGTEXT, IN submissionIds LONGTEXT)
BEGIN
    UPDATE cf_submissions SET draft_name = draftName WHERE FIND_IN_SET(submission_id, submissionIds) AND status = 1;
    SELECT NULL AS resume_id, ids.id AS submission_id, IF(s.status = 1, NULL, 'NotDraft') AS result
    FROM JSON_TABLE(CONCAT('[', submissionIds, ']'), '$[*]' COLUMNS (id INT PATH '$')) ids
    LEFT JOIN cf_submissions s ON s.submission_id = ids.id;
END //

-- Deletes draft submissions with their variable data and extension rows.
CREATE OR REPLACE PROCEDURE Forms_DeleteDraftSubmissions(IN ids LONGTEXT)
BEGIN
    DELETE FROM cf_bp_data WHERE FIND_IN_SET(submission_id, ids);
    DELETE FROM submission_extended_data WHERE FIND_IN_SET(submission_id, ids);
    DELETE FROM draft_lockout_data WHERE FIND_IN_SET(submission_id, ids);
    DELETE FROM cf_submissions WHERE FIND_IN_SET(submission_id, ids);
END //

-- Data retention for main instances: unless kept, the submission data (submissions and their variables) and
-- the analytics data (history, task metrics) go and the instance records that they are gone; an instance
-- that keeps neither is deleted with its branches and tasks.
CREATE OR REPLACE PROCEDURE Forms_DeleteMainInstances(IN mainInstanceIds LONGTEXT, IN keepAnalyticsData BOOL, IN keepSubmissionData BOOL)
BEGIN
    IF NOT keepSubmissionData THEN
        DELETE d FROM cf_bp_data d JOIN cf_submissions s ON s.submission_id = d.submission_id
            WHERE FIND_IN_SET(s.bp_instance_id, mainInstanceIds);
        DELETE e FROM submission_extended_data e JOIN cf_submissions s ON s.submission_id = e.submission_id
            WHERE FIND_IN_SET(s.bp_instance_id, mainInstanceIds);
        DELETE FROM cf_submissions WHERE FIND_IN_SET(bp_instance_id, mainInstanceIds);
        UPDATE cf_bp_main_instances SET submission_data_removed = 1 WHERE FIND_IN_SET(bp_instance_id, mainInstanceIds);
    END IF;
    IF NOT keepAnalyticsData THEN
        DELETE h FROM cf_bp_worker_instance_history h JOIN cf_bp_worker_instances w ON w.instance_id = h.instance_id
            WHERE FIND_IN_SET(w.bp_instance_id, mainInstanceIds);
        DELETE m FROM task_metrics_mapping m JOIN cf_bp_worker_instances w ON w.instance_id = m.instance_id
            WHERE FIND_IN_SET(w.bp_instance_id, mainInstanceIds);
        UPDATE cf_bp_main_instances SET stats_removed = 1 WHERE FIND_IN_SET(bp_instance_id, mainInstanceIds);
    END IF;
    IF NOT keepSubmissionData AND NOT keepAnalyticsData THEN
        DELETE a FROM cf_bp_instance_approvers a JOIN cf_bp_worker_instnc_to_resume r ON r.resume_id = a.resume_id
            JOIN cf_bp_worker_instances w ON w.instance_id = r.worker_instance_id WHERE FIND_IN_SET(w.bp_instance_id, mainInstanceIds);
        DELETE r FROM cf_bp_worker_instnc_to_resume r JOIN cf_bp_worker_instances w ON w.instance_id = r.worker_instance_id
            WHERE FIND_IN_SET(w.bp_instance_id, mainInstanceIds);
        DELETE FROM cf_bp_converging_instances WHERE FIND_IN_SET(bp_instance_id, mainInstanceIds);
        DELETE FROM cf_bp_convergence WHERE FIND_IN_SET(bp_instance_id, mainInstanceIds);
        DELETE FROM cf_bp_worker_instances WHERE FIND_IN_SET(bp_instance_id, mainInstanceIds);
        DELETE FROM main_instance_extended_data WHERE FIND_IN_SET(bp_instance_id, mainInstanceIds);
        DELETE FROM cf_bp_main_instances WHERE FIND_IN_SET(bp_instance_id, mainInstanceIds);
    END IF;
END //

-- Migration step: deletes, a batch at a time, the instances of deleted business processes; the caller
-- repeats until a call affects no row.
CREATE OR REPLACE PROCEDURE Forms_MigrationDeleteMainInstances()
BEGIN
    DECLARE ids LONGTEXT;
    SET ids = (SELECT GROUP_CONCAT(bp_instance_id) FROM (
        SELECT mi.bp_instance_id FROM cf_bp_main_instances mi
        JOIN cf_bp_processes p ON p.process_id = mi.process_id
        JOIN cf_business_processes bp ON bp.bp_id = p.bp_id
        WHERE bp.is_deleted <> 0 LIMIT 1000) batch);
    IF ids IS NOT NULL THEN
        CALL Forms_DeleteMainInstances(ids, FALSE, FALSE);
    ELSE
        -- The affected-row count the caller reads comes from the last statement: none here.
        UPDATE cf_boolean SET value = value;
    END IF;
END //
DELIMITER ;

-- The role columns that the configuration site's install seed (010 DBRawData) writes.
ALTER TABLE cf_roles ADD COLUMN IF NOT EXISTS `lowered_role_name` longtext, ADD COLUMN IF NOT EXISTS `role_type` longtext,
    ADD COLUMN IF NOT EXISTS `created_by` longtext, ADD COLUMN IF NOT EXISTS `date_created` datetime;

-- Seed rows: the default tenant, the built-in accounts with a snapshot each, the schema state and the UUID that marks a
-- Forms database (the site's wizard takes a database as its own only with it).
INSERT IGNORE INTO cf_tenants (tenant_id, name, description, created_by, date_created)
    VALUES (0, 'Default', 'Default tenant', '_system', UTC_TIMESTAMP());
INSERT IGNORE INTO cf_users (user_id, username, displayname, email, sid, user_type, is_activated, is_lfadmin)
    VALUES (-1, '_dummyAngent$', NULL, NULL, 'NO_SID_001', 0, 0, 0),
           (-2, '_anonymous', 'STR_ANONYMOUS', NULL, 'NO_SID_002', 0, 1, 0),
           (-3, '_scheduled', 'STR_SCHEDULED', NULL, 'NO_SID_003', 0, 1, 0),
           (-4, '_everyone', 'STR_EVERYONE', NULL, 'NO_SID_004', 0, 1, 0),
           (-5, '_system', 'STR_SYSTEM', NULL, 'NO_SID_005', 0, 1, 0),
           (-6, '_dummyFirst$', NULL, NULL, 'NO_SID_006', 0, 0, 0),
           (-7, '_workflow', 'STR_LF_WORKFLOW_DISPLAY_NAME', NULL, 'NO_SID_007', 0, 0, 0);
INSERT IGNORE INTO cf_user_snapshot (id, user_id, username, displayname, email, sid, user_type)
    SELECT user_id, user_id, username, displayname, email, sid, user_type FROM cf_users WHERE user_id BETWEEN -7 AND -2;
INSERT IGNORE INTO cf_roles (role_id, role_name)
    VALUES (0, 'Inherit'), (1, 'Admin'), (2, 'Creator'), (3, 'Submitter'), (4, 'System Administrator'), (5, 'Participant'), (6, 'Basic User'), (7, 'Data Admin');
INSERT IGNORE INTO cf_options (optionname, optionvalue)
    VALUES ('FormsSchemaVersion', '10.4'), ('SchemaUpdateStep', '104'), ('MigrateStep', '21'),
           ('UUID', 'BBF78DF1-79D2-4CBE-BEDF-CC36925AF1A6');

DELIMITER //
-- The local cycle-time prediction of an open task (history_id): of the finished tasks of the same step (and, when
-- user_id is given, of that user's tasks) that ran at least as long as this one has so far, the share that ran longer
-- than it may still run before its due date; kept in cached_overdue_predictions for calendar hours and for hours
-- without weekends. A task already past its due date gets 1.
CREATE OR REPLACE PROCEDURE GetCycleTimeOverduePrediction(IN p_bp_id INT, IN p_process_id INT, IN p_step_id INT, IN p_user_id INT,
    IN p_hours_till_due INT, IN p_hours_till_due_excluding_weekends INT, IN p_history_id INT)
BEGIN
    DECLARE started DATETIME;
    SELECT h.start_date INTO started FROM cf_bp_worker_instance_history h WHERE h.history_id = p_history_id;
    REPLACE INTO cached_overdue_predictions (history_id, overdue_chance, update_date, exclude_weekends)
    SELECT p_history_id, IF(t.due_hours < 0, 1, IFNULL(ROUND(SUM(t.cycle > t.elapsed + t.due_hours) / NULLIF(SUM(t.cycle >= t.elapsed), 0), 2), 0)),
        UTC_TIMESTAMP(), t.exclude_weekends
    FROM (SELECT FALSE AS exclude_weekends, p_hours_till_due AS due_hours,
                 TIMESTAMPDIFF(SECOND, started, UTC_TIMESTAMP()) / 3600 AS elapsed,
                 TIMESTAMPDIFF(SECOND, d.start_date, d.finish_date) / 3600 AS cycle
          FROM (SELECT 1) one LEFT JOIN cf_bp_worker_instance_history d ON d.process_id = p_process_id AND d.step_id = p_step_id
              AND d.finish_date IS NOT NULL AND d.start_date IS NOT NULL AND (p_user_id IS NULL OR d.approver_id = p_user_id)
          UNION ALL
          SELECT TRUE, p_hours_till_due_excluding_weekends,
                 DiffSecondsSkipExcluded(started, UTC_TIMESTAMP()) / 3600,
                 DiffSecondsSkipExcluded(d.start_date, d.finish_date) / 3600
          FROM (SELECT 1) one LEFT JOIN cf_bp_worker_instance_history d ON d.process_id = p_process_id AND d.step_id = p_step_id
              AND d.finish_date IS NOT NULL AND d.start_date IS NOT NULL AND (p_user_id IS NULL OR d.approver_id = p_user_id)) t
    GROUP BY t.exclude_weekends, t.due_hours;
END //
DELIMITER ;

ALTER TABLE cf_volume_migration ADD COLUMN IF NOT EXISTS `migrated_count` int NOT NULL DEFAULT 0;
