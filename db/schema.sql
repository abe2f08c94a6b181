-- The local database rt_web_local (owner rr_dba, used by the program as rt_web), written from the
-- SQL in the parts' code: the tables and columns it reads and writes, typed by how the code reads
-- them, the sequences behind GetLastAutoIncrement, the functions it calls and the flags rows the
-- start reads. db/setup.sh loads it. Some statements in the code are T-SQL or MySQL and do not run
-- on PostgreSQL as written; their tables are here all the same.
SET client_min_messages = warning;
CREATE SCHEMA IF NOT EXISTS wtd;
CREATE SCHEMA IF NOT EXISTS rt;

CREATE TABLE absence_members (
	lk_member_code text
);

CREATE TABLE address (
	add1 text,
	add2 text,
	add3 text,
	country text,
	county text,
	created timestamp,
	dept text,
	pcode text,
	town text
);

CREATE TABLE agencies (
	address1 text,
	address2 text,
	address3 text,
	agencycompcode text,
	compcode text,
	contactname text,
	country text,
	county text,
	created timestamp,
	deleted boolean,
	email text,
	fax text,
	lastupdate timestamp,
	lk_recid bigserial,
	name text,
	phone1 text,
	postcode text,
	recid integer,
	serverupdate integer,
	town text
);

CREATE TABLE agency (
	agency text,
	companycode text,
	glcompcode text,
	lastupdate timestamp,
	recid integer
);

CREATE TABLE at_chart_comment (
	comment text,
	last_update timestamp,
	lk_img_id integer,
	show_on_infringement_letter boolean
);

CREATE TABLE at_chart_img (
	actual_distance integer,
	agency_lk_site_no integer,
	analysed boolean,
	analysed_by text,
	analysis_method text,
	audited boolean,
	audited_by text,
	centre_field_populated text,
	centre_field_populated_by text,
	centre_point_x text,
	centre_point_y text,
	client_version text,
	comp_code text,
	data_source text,
	disk_angle text,
	driver_lk_site_no integer,
	end_duty_time timestamp,
	end_odometer integer,
	end_place text,
	file_data bytea,
	file_format text,
	got_back boolean,
	lk_agency_id integer,
	lk_mem_code integer,
	lk_rec_id bigserial,
	lk_tg_customer_contract text,
	over_night boolean,
	scanned timestamp,
	scanned_by text,
	scanner_name text,
	start_duty_date timestamp,
	start_duty_time timestamp,
	start_odometer integer,
	start_place text,
	submitted_fleetmaster text,
	submitted_fleetmaster_by text,
	submitted_zenvavia text,
	submitted_zenvavia_by text,
	timezone text,
	user_lk_site_no integer,
	veh_code text
);

CREATE TABLE at_chart_infringe_list (
	created timestamp,
	infringe_id integer,
	lk_img_id integer,
	set_by text
);

CREATE TABLE at_chart_periods (
	activity_state smallint,
	event_length integer,
	event_time timestamp,
	event_type text,
	from_chart boolean,
	lk_img_id integer,
	lk_rec_id bigserial,
	message text,
	veh_code text
);

CREATE TABLE at_chart_vehicles (
	actual_distance integer,
	end_odometer integer,
	lk_img_id integer,
	lk_rec_id bigserial,
	start_odometer integer,
	start_time timestamp,
	veh_code text
);

CREATE TABLE calendardate (
	at_date timestamp,
	cal_prev_sub integer,
	cal_status text,
	cal_sub_status integer,
	mem_lk integer,
	oop_flags text,
	un_handled integer
);

CREATE TABLE carddata (
	cardid text,
	cardrawdata text
);

CREATE TABLE cardds (
	status integer
);

CREATE TABLE cardissue (
	cardconsecutive text,
	cardexpirydate timestamp,
	cardissuedate timestamp,
	cardissuingauthorityname text,
	cardissuingmemberstate text,
	cardno text,
	cardrenewal text,
	cardreplacement text,
	cardtype text,
	cardvaliditybegin text,
	compcode text,
	created timestamp,
	lastupdate timestamp,
	lkrrid bigserial,
	rrid integer,
	vuapprovalnumber integer,
	vumanuaddress text,
	vumanudate timestamp,
	vumanuname text,
	vupartnumber integer,
	vusoftwareinstalldate timestamp,
	vusoftwareverison text
);

CREATE TABLE cards (
	cardno text,
	cardtype text,
	created timestamp,
	lastupdate timestamp,
	oldcardno text
);

CREATE TABLE cards_comp (
	cardno text,
	compcode text,
	created timestamp,
	lk_memcode text,
	servernew text,
	serverupdate integer,
	updated integer,
	vehcode text
);

CREATE TABLE carrier_equip_lookup (
	code bigint,
	descript text,
	id bigint
);

CREATE TABLE chartheader (
	lkmembercode integer,
	rrid integer,
	centrefield text
);

CREATE TABLE clientslice (
	comp text,
	id bigint
);

CREATE TABLE clientsynclog (
	companycode text,
	completed timestamp,
	eventtyperun text,
	id bigserial,
	lastsyncerr timestamp,
	lastsynctype timestamp,
	macaddress text,
	result text,
	started timestamp,
	username text
);

CREATE TABLE cmsyncdet (
	last_download timestamp,
	st_company_code text
);

CREATE TABLE companies (
	code bigint
);

CREATE TABLE company (
	comp_code text,
	comp_srv text,
	companycode text,
	db_host text,
	db_name text,
	membershipid text,
	name text,
	rtid text,
	visitid bigint,
	contact_1 text,
	contact_1_desc text,
	contact_2 text,
	contact_2_desc text,
	contact_admin text,
	contact_admin_desc text,
	creation_date timestamp,
	default_currency text,
	hq_site_no integer,
	last_access text,
	last_updated timestamp,
	on_stop boolean,
	quality_rating text,
	rrmob_lastcode text,
	service_country text,
	tg_auto_correct_act_length integer,
	tg_auto_correct_night_out text,
	timezone text,
	tm_update_opt_out text,
	updated integer,
	url text,
	validated text,
	vat_no integer
);

CREATE TABLE company_flags (
	comp_code text,
	demo_expiry timestamp,
	membership_state text,
	service_code text,
	company_setup boolean,
	soap_user text,
	soap_password text
);

CREATE TABLE companycodesync (
	companycode text,
	lastsync_updated timestamp
);

CREATE TABLE companyregistry (
	compcode text,
	created timestamp,
	keyname text,
	regvalue text,
	updated integer,
	usermemcode text
);

CREATE TABLE companyregistrydictionary (
	created timestamp,
	datatype text,
	defaultvalue text,
	enumvalues text,
	keyname text,
	publicdescription text,
	updated integer,
	usereditable text
);

CREATE TABLE comps (
	comp_deleted integer,
	comp_id integer,
	comp_pass_code text,
	comp_private integer,
	companyname text,
	lk_compsid text
);

CREATE TABLE customercontract (
	companycode text,
	del_client integer,
	id bigint,
	lk_recordid bigint,
	updated integer
);

CREATE TABLE department (
	companycode text,
	companyletter bigint,
	del_client integer,
	id bigint,
	lft integer,
	lk_parent text,
	lk_recordid bigint,
	onlinecode integer,
	records text,
	updated integer
);

CREATE TABLE departmentuserlink (
	departmentlkrecid integer
);

CREATE TABLE devicelock (
	lastupdate timestamp,
	remote1 integer,
	remote2 text
);

CREATE TABLE driver (
	sitearealkrecid integer
);

CREATE TABLE drivers (
	d_comcode text,
	d_lastname text,
	d_vehicode text,
	drvcode text
);

CREATE TABLE flags (
	name text,
	users text,
	value text
);

CREATE TABLE infringe (
	lastchanged timestamp
);

CREATE TABLE kiosk_sign_in_index (
	company_code text,
	company_letter text,
	date_time timestamp,
	lk_comps_id integer,
	name text,
	recordcounter bigserial
);

CREATE TABLE kiosk_sign_in_log (
	company_code text,
	company_letter text,
	date_time timestamp,
	index_id integer,
	lk_comps_id integer
);

CREATE TABLE lastreplicated (
	dtlastreplicated timestamp,
	strtablename text
);

CREATE TABLE leave (
	comp_code text,
	lastupdate timestamp,
	leave_id integer
);

CREATE TABLE lg_tactype (
	acty_name text,
	tac_cno text
);

CREATE TABLE lk_card (
	lk_card_code text,
	lk_driver text
);

CREATE TABLE lk_card_activity (
	comp_code text,
	lk_card_issue text
);

CREATE TABLE lk_card_issue (
	lk_card_code text,
	lk_card_issue_code text
);

CREATE TABLE lk_deleted_member (
	mem_code integer
);

CREATE TABLE lk_event_logs (
	lk_event_logs_branch text,
	lk_event_logs_client text,
	lk_event_logs_code text,
	lk_event_logs_company text,
	lk_event_logs_pk text,
	lk_event_logs_time timestamp,
	lk_siteuser text
);

CREATE TABLE lk_event_logs_visitors (
	lk_event_logs_visitors_branch text,
	lk_event_logs_visitors_client text,
	lk_event_logs_visitors_company text,
	lk_event_logs_visitors_time timestamp,
	lk_event_logs_visitors_visitor text,
	lk_event_logs_visitors_pk bigserial
);

CREATE TABLE lk_member (
	comp_code text,
	last_update timestamp,
	mem_code integer
);

CREATE TABLE lkbacsvpath (
	adcreatedtm timestamp,
	fklkcono text
);

CREATE TABLE lkbadeptpath (

);

CREATE TABLE lkbasitepath (

);

CREATE TABLE lkbatimesheetpath (

);

CREATE TABLE lkco2mem (
	membercode text,
	rrid integer
);

CREATE TABLE lkcodrivers (
	companycode text,
	drvcode text,
	membercode text
);

CREATE TABLE lkfleet (
	pklkfleet text
);

CREATE TABLE lkmember (
	pklkmemid text
);

CREATE TABLE lkvehsit (
	comment text,
	date_left timestamp,
	lk_company text,
	lk_site integer,
	lk_veh text
);

CREATE TABLE locks (
	code text,
	flag text,
	pid integer,
	tablename text,
	username text
);

CREATE TABLE login (
	creationdate timestamp,
	domain text,
	lastupdate timestamp,
	lklogincode text,
	lkmemcode text,
	logincode text,
	password text,
	serverupdate integer,
	creation_date timestamp,
	last_update timestamp,
	lk_login_code integer,
	lk_mem_code integer,
	login_code text,
	pword text,
	updated integer
);

CREATE TABLE loginid (
	comp_code text,
	domain text,
	login_code text,
	login_id integer,
	logintype text,
	serverupdate integer
);

CREATE TABLE lutachocardimagepath (

);

CREATE TABLE lutachocardpath (
	fklkmemid text,
	fklkvehinfk text
);

CREATE TABLE lutachochartimagepath (

);

CREATE TABLE marketsector (
	rt_updated text
);

CREATE TABLE member (
	compcode text,
	creationdate timestamp,
	dateofbirth timestamp,
	deleted boolean,
	email text,
	employeenumber integer,
	fax text,
	feedbackbadcount text,
	feedbackcount text,
	feedbackratingsum text,
	finishdate timestamp,
	firstname text,
	gender text,
	lastemploydatadate timestamp,
	lastupdate timestamp,
	latest_card_read text,
	lk_mem_code integer,
	lk_member_code text,
	lk_site_no integer,
	lkcustomercontract text,
	lkmemcode bigserial,
	lksiteno text,
	memcode text,
	mobile text,
	name text,
	onstop text,
	phone text,
	preferredlanguage text,
	startdate timestamp,
	supervisormemcode text,
	surname text,
	tg_last_employ_data_date timestamp,
	title text,
	updated integer,
	mem_code integer,
	c_name text,
	s_name text,
	comp_code text,
	on_stop boolean,
	dob timestamp,
	employee_number integer,
	start_date timestamp,
	finish_date timestamp,
	supervisor_mem_code text,
	preferred_language text,
	feedback_count integer,
	feedback_rating_sum integer,
	feedback_bad_count integer,
	lk_tg_customer_contract text,
	creation_date timestamp,
	last_update timestamp
);

CREATE TABLE member_type_lnk (
	lk_mem_code integer,
	last_update timestamp,
	lk_lnk_id integer,
	lnk_id integer,
	type_code text,
	updated integer
);

CREATE TABLE members (
	cancelled boolean,
	companycode text,
	firstname text,
	lastaadownload text,
	lastname text,
	lkmemcode text,
	membercode text,
	wtdsrcstorylkcode text,
	membername text,
	memberaddress text,
	membernumber integer,
	pin text
);

CREATE TABLE memberships (
	companycode text,
	dataobjectid bigint,
	membershipname text
);

CREATE TABLE membersiteseh_wc (
	currentsite integer,
	latefilingdate timestamp,
	membercode text,
	name text,
	sitecode text
);

CREATE TABLE membertypelink (
	lastupdate timestamp,
	lklnkid bigserial,
	lkmemcode text,
	lnkid text,
	servicetype text,
	typecode text,
	updated integer,
	userprofilerecid integer
);

CREATE TABLE membertypelnk (
	id bigint
);

CREATE TABLE mobiledata (
	sitearealkrecid integer
);

CREATE TABLE nation (
	reg_nation smallint,
	reg_nation_srv text,
	rtid text
);

CREATE TABLE notes (
	always_load boolean,
	code bigserial,
	created_by text,
	created_date timestamp,
	expiry timestamp,
	for_code text,
	for_name text,
	for_type text,
	importance text,
	message text,
	subject text,
	valid_from timestamp
);

CREATE TABLE person (
	companyletter bigint,
	departmentlkrecid integer
);

CREATE TABLE pgarkar (
	bvisitorpolicyimage text,
	lksiteno text,
	svisitorpolicyimagesize text,
	svisitorpolicytext text
);

CREATE TABLE profiles (
	base text,
	name text,
	profile text
);

CREATE TABLE qwmdbuserloginsite (
	comp_code text,
	domain_name text,
	login_code text,
	sitename text
);

CREATE TABLE report_area (
	code bigint,
	name text
);

CREATE TABLE report_area_personal_defaults (
	type bigint
);

CREATE TABLE report_area_setup (
	type bigint
);

CREATE TABLE report_filter (
	code bigint,
	name text,
	type bigint
);

CREATE TABLE report_filter_columns (
	filter text,
	sequence integer
);

CREATE TABLE report_filter_setup (
	filter text,
	name text
);

CREATE TABLE report_filter_values (
	filter text,
	filter_column text
);

CREATE TABLE report_layout (
	code bigint,
	name text,
	type bigint
);

CREATE TABLE report_layout_columns (
	layout text,
	sequence integer
);

CREATE TABLE report_layout_columns_setup (
	column_code text
);

CREATE TABLE report_layout_orders (
	layout text,
	sequence integer
);

CREATE TABLE report_layout_setup (
	layout text,
	name text
);

CREATE TABLE report_type (
	code bigint,
	editor text,
	explode text,
	name text
);

CREATE TABLE report_type_personal_defaults (
	type bigint
);

CREATE TABLE report_type_setup (
	type bigint
);

CREATE TABLE report_type_tables (
	code bigint,
	sequence integer,
	type bigint
);

CREATE TABLE report_type_tables_joins (
	tablecode text
);

CREATE TABLE report_type_tables_setup (
	code bigint,
	displayname text,
	tablecode text
);

CREATE TABLE rrdmember (
	ffirstname text,
	flkmembercode text,
	fsurname text
);

CREATE TABLE rt.sync_log (
	category text,
	comment text,
	database text,
	request integer,
	sqlcall text,
	subcategory text,
	transferred integer,
	time text,
	"order" text
);

CREATE TABLE server_identity (
	comp_code text,
	server_no integer
);

CREATE TABLE server_sync (
	comp_code text,
	lastchange timestamp
);

CREATE TABLE servlog (
	id bigint,
	timeevent text
);

CREATE TABLE settings (
	st_blocked_comp_id integer,
	st_export_txt text,
	st_report_type text,
	st_type text
);

CREATE TABLE site (
	accountcentre text,
	address1 text,
	address2 text,
	address3 text,
	arealkrecid integer,
	comp_code text,
	compcode text,
	contact1 text,
	contact1desc text,
	contact2 text,
	contact2desc text,
	country text,
	county text,
	cpcholder text,
	cpcholderemail text,
	creationdate timestamp,
	dateclose timestamp,
	dateopen timestamp,
	email text,
	es_site_no integer,
	fax text,
	lastupdate timestamp,
	lk_site_no integer,
	lk_user_no integer,
	lkparentsiteno text,
	lksiteno bigserial,
	name text,
	phone1 text,
	phone2 text,
	postcode text,
	rtid text,
	serverupdate integer,
	site_no integer,
	siteno text,
	siteno_srv text,
	tgaccountcode text,
	town text,
	account_centre text,
	address_1 text,
	address_2 text,
	address_3 text,
	area_lk_rec_id integer,
	contact_1 text,
	contact_1_desc text,
	contact_2 text,
	contact_2_desc text,
	cpc_holder text,
	cpc_holder_email text,
	creation_date timestamp,
	date_close timestamp,
	date_open timestamp,
	last_update timestamp,
	lk_parent_site_no integer,
	phone_1 text,
	phone_2 text,
	post_code text,
	tg_account_code text,
	updated integer,
	lk_upd_table text
);

CREATE TABLE site_access_user (
	comp_code text,
	created timestamp,
	domain text,
	lk_site_access_user_no integer,
	lk_site_no integer,
	lk_user_no integer,
	login_code text,
	site_no integer,
	upd_on timestamp
);

CREATE TABLE sitearea (
	companycode text,
	recid integer,
	siteregionlkrecid integer
);

CREATE TABLE siteregion (
	companycode text,
	recid integer
);

CREATE TABLE siteunits (
	compcode text,
	deleted boolean,
	lkrecid bigserial,
	name text,
	recid integer,
	regionlkrecid integer,
	rtcreated timestamp,
	rtupdated text,
	serverupdate integer,
	supervisormemcode text
);

CREATE TABLE stdsite (
	lk_company text,
	lk_site integer,
	site_name text
);

CREATE TABLE sync_delete (
	comp_code text,
	del_record_no integer,
	lk_no integer,
	server_no integer
);

CREATE TABLE sync_record (
	comp_code text,
	del_record_no integer,
	lk_no integer,
	lk_upd_table text,
	server_no integer,
	sync_code text,
	sync_date timestamp,
	sync_table text,
	upd_on timestamp
);

CREATE TABLE synccontrol (
	companycode text,
	lastlocalupdate timestamp,
	localsitecode integer,
	syncpart text
);

CREATE TABLE sys_connections (
	procpid text,
	state text,
	username text,
	client_name text,
	client_ip text,
	app_name text,
	app_version text,
	connected timestamp,
	description text
);

CREATE TABLE sys_field (
	allow_nothing boolean,
	allow_null boolean,
	app_data_type text,
	auto_increment boolean,
	data_length smallint,
	db_data_type text,
	decimal_places smallint,
	default_control text,
	derived boolean,
	fieldname text,
	isunique boolean,
	lookup text,
	searchable boolean,
	tablename text,
	type text
);

CREATE TABLE sys_field_group_setup (
	friendlyname text,
	groupname text,
	language text,
	schema text,
	tablename text
);

CREATE TABLE sys_field_lookup (
	tablename text,
	fieldname text,
	lookup_name text,
	value_code text,
	display_code text,
	display_text text NOT NULL DEFAULT '',
	order_asc boolean NOT NULL DEFAULT true,
	order_by_code boolean NOT NULL DEFAULT false,
	h_left text,
	h_right text,
	h_primary_key text,
	h_parent text
);

CREATE TABLE sys_field_lookup_conditions (
	fieldname text,
	tablename text
);

CREATE TABLE sys_field_setup (
	fieldname text,
	language text,
	schema text,
	tablename text
);

CREATE TABLE sys_static_lookups (
	display_code text,
	display_descript text,
	language text,
	lookup text,
	lookup_code text
);

CREATE TABLE sys_table (
	allow_delete boolean,
	dbname text,
	system boolean,
	tablename text
);

CREATE TABLE sys_table_layout (
	profile_name text,
	tablename text,
	fieldname text,
	sequence integer,
	width integer
);

CREATE TABLE sys_table_setup (
	language text,
	schema text,
	tablename text
);

CREATE TABLE sys_user_access_control (
	mode text,
	profile_name text,
	profile_type text
);

CREATE TABLE system_company (
	code text,
	licence text
);

CREATE TABLE system_company_data (
	company_code text,
	company_name text,
	connect_string text,
	database_name text,
	database_type text
);

CREATE TABLE tachoimage (
	badtoupload integer,
	clientcode text,
	datasource text,
	deleted integer,
	startduty text,
	tachorecid bigint
);

CREATE TABLE tachoinfringe (
	lastchanged timestamp
);

CREATE TABLE tb_card_image (
	datasource text,
	driver_not_present_card text,
	driver_vehicle_id integer,
	driver_vehicle_reg_no integer,
	driver_vehicle_site_no integer,
	driver_verification_date timestamp,
	file_container_name text,
	file_data bytea,
	file_size integer,
	lk_member_code text,
	lk_record_id integer,
	lk_user_site_no integer,
	lk_vehicle_reg_no integer,
	lk_vu_serial_number integer,
	lkmembercode integer,
	logdate timestamp,
	login_users text,
	members text,
	photos text,
	quick_checklist_records text,
	resources text,
	sg1 text,
	site_vehicles text,
	sites text,
	sv2 text,
	t1 text,
	t2 text,
	t3 text,
	t4 text,
	tacho_type text,
	time_read timestamp,
	tmrrid integer,
	u1 text,
	v1 text,
	v2 text,
	vehicles text
);

CREATE TABLE tb_edit_log (
	info_1 text,
	lk_agency_no integer,
	lk_customer_contract_id integer,
	lk_record_id integer,
	lk_site_no integer,
	logtype text
);

CREATE TABLE tbhistory (
	attimedate timestamp,
	membercode text,
	recid integer,
	rectype text,
	wtdlkcode bigint
);

CREATE TABLE tblregion (
	description text,
	recid integer
);

CREATE TABLE tbwtdlkcode (
	timerecordslkcode text,
	wtdlkcode bigserial
);

CREATE TABLE tddevice (
	by_updated integer,
	st_company_code text,
	st_device_serial_no text
);

CREATE TABLE tg_card (
	card_no text,
	ctype text,
	old_card_no integer,
	created timestamp,
	last_update timestamp
);

CREATE TABLE tg_card_agency_duty (
	lk_agency_id integer,
	lk_img_rec_id integer,
	lk_site_no integer,
	lk_tg_customer_contract text,
	t_start text
);

CREATE TABLE tg_card_comp (
	card_no text,
	comp_code text,
	lk_mem_code integer,
	veh_code text,
	created timestamp,
	last_update timestamp,
	new_rec boolean,
	updated integer
);

CREATE TABLE tg_card_employ_map (
	employed boolean,
	lk_img_rec_id integer,
	map_day timestamp,
	server_state integer,
	tacho_data boolean,
	vehicle_match boolean
);

CREATE TABLE tg_card_img (
	client_version text,
	comp_code text,
	data_source text,
	data_source_name text,
	drv_veh_lk_site_no integer,
	encrypted boolean,
	file_data bytea,
	file_format text,
	img_state text,
	lk_rec_id bigint,
	lk_rrid integer,
	max_date timestamp,
	min_date timestamp,
	read_from_source text,
	user_lk_site_no integer,
	rec_id bigserial
);

CREATE TABLE tg_card_img_anon (
	card_type text,
	client_id integer,
	client_version text,
	comp_code text,
	data_source text,
	data_source_name text,
	drv_c_name text,
	drv_card_no text,
	drv_s_name text,
	file_data bytea,
	file_format text,
	lk_rec_id bigserial,
	lk_site_no integer,
	max_date timestamp,
	min_date timestamp,
	t_read timestamp,
	veh_reg_nation smallint,
	veh_reg_no text,
	veh_vin text
);

CREATE TABLE tg_card_issue (
	card_consecutive text,
	card_issue_date timestamp,
	card_no text,
	card_renewal text,
	card_replacement text,
	card_type text,
	comp_code text,
	lk_rrid integer,
	rrid integer,
	card_expiry_date timestamp,
	card_issuing_authority_name text,
	card_issuing_member_state text,
	card_validity_begin text,
	created timestamp,
	last_update timestamp,
	vu_approval_number integer,
	vu_manu_address text,
	vu_manu_date timestamp,
	vu_manu_name text,
	vu_part_number integer,
	vu_software_install_date timestamp,
	vu_software_verison text
);

CREATE TABLE tg_chart_infringe_ml (
	detailed boolean,
	lan text,
	rec_id integer,
	section text,
	short_desc text
);

CREATE TABLE tg_story_p (
	c0 text,
	comp_code text,
	lk_mem_code integer,
	lk_rec_id bigserial,
	on_duty text,
	rec_type text,
	t timestamp
);

CREATE TABLE tg_upload_log (
	card_no text,
	chart_date timestamp,
	client_version text,
	comp_code text,
	data_source text,
	driver_name text,
	file_format text,
	read_by text,
	read_time timestamp,
	upload_time timestamp,
	upload_type text,
	vehicle_reg text
);

CREATE TABLE tg_vehicle (
	comp_code text,
	lk_site_no integer,
	reg_no text,
	veh_code text,
	antifreeze_date timestamp,
	chassis_no integer,
	colour text,
	created timestamp,
	date_left timestamp,
	date_started timestamp,
	descript text,
	engine_no integer,
	fleet_no integer,
	has_been_analogue boolean,
	hidden boolean,
	ignition_key text,
	inspection_date timestamp,
	last_update timestamp,
	make text,
	model text,
	mot_date timestamp,
	new_rec boolean,
	odometer_type text,
	owner_type text,
	reg_nation smallint,
	service_date timestamp,
	tacho_2_year_check text,
	tacho_digital_convert_date timestamp,
	tacho_media text,
	tacho_recal_date timestamp,
	tacho_unit_last_read text,
	tax_date timestamp,
	updated integer,
	veh_rtid text,
	veh_rule text,
	veh_type text,
	vin text
);

CREATE TABLE tgtriprecord (
	comp text,
	diskserial text
);

CREATE TABLE tm_infringe_ml (
	code bigint,
	created timestamp,
	descript text,
	detailed boolean,
	detailed_descript text,
	internal_code text,
	last_update timestamp,
	long_desc text,
	recid integer,
	section text,
	short_desc text,
	tg_language text,
	updated integer
);

CREATE TABLE tm_leave (
	comp_code text,
	created timestamp,
	duration text,
	last_update timestamp,
	leave_comment text,
	leave_id integer,
	leave_type text,
	mem_code integer,
	method text,
	on_date timestamp,
	updated integer
);

CREATE TABLE tm_linkage_sct_time (
	tm_linkage_sct_time_compid integer,
	tm_linkage_sct_time_completter text,
	tm_linkage_sct_time_driverid integer,
	tm_linkage_sct_time_on_off text,
	tm_linkage_sct_time_time timestamp,
	tm_linkage_sct_time_visitorcompid integer
);

CREATE TABLE tm_linkage_sct_visitors (
	tm_linkage_sct_visitors_id integer,
	tm_linkage_sct_visitors_make text
);

CREATE TABLE tm_linkage_sct_visitorscompdetails (
	tm_linkage_sct_visitorscompdetails_companyname text,
	tm_linkage_sct_visitorscompdetails_id integer
);

CREATE TABLE tmcustomercontract (
	description text,
	lkrecid integer
);

CREATE TABLE tmdbcards (
	fcardno text
);

CREATE TABLE tmmember (
	dateofbirth timestamp,
	firstname text,
	membercode text,
	surname text,
	telephone text
);

CREATE TABLE tmmembercompany (
	membercode text
);

CREATE TABLE tmsyncedcompany (
	lastsynceddate timestamp
);

CREATE TABLE tmwork (
	in_workdet_lkno integer,
	in_workshopdet_lkno integer
);

CREATE TABLE tmworkeroption (
	fcompany text,
	fdomain text,
	flastupdate timestamp,
	fnewrec text,
	fupdated text,
	fupdateonline text,
	fusername text
);

CREATE TABLE token_dictionary (
	lang text,
	long_text text,
	token text
);

CREATE TABLE tp_ass_mem_act (
	ama_date_time timestamp,
	ama_lk_site_no integer,
	ama_tac_cmn text,
	ama_tac_cno text
);

CREATE TABLE userlics (
	lk_compsid text
);

CREATE TABLE userpermissionitems (
	lkrecid integer,
	servicetype text
);

CREATE TABLE userpermissionprofileitems (
	allowcreate boolean,
	allowdelete boolean,
	allowread boolean,
	allowupdate boolean,
	compcode text,
	created timestamp,
	deleted boolean,
	itemlkrecid integer,
	profilelkrecid integer,
	updated integer
);

CREATE TABLE users (
	_app_height integer,
	_app_width integer,
	name text,
	profile text,
	username text
);

CREATE TABLE valnenix_vudevice (
	build_date timestamp,
	card_upload_count integer,
	comp_code text,
	created timestamp,
	firmware_version text,
	last_client_id integer,
	last_seen timestamp,
	last_update timestamp,
	product_name text,
	rec_id integer,
	serial_no text,
	timezone text,
	updated integer,
	vdo_upload_count integer,
	veh_upload_count integer
);

CREATE TABLE valnenix_vudevice_download_opts (
	activities integer,
	comp_code text,
	download_type text,
	eventsfaults boolean,
	last_update timestamp,
	overview boolean,
	serial_no text,
	speed boolean,
	technical boolean
);

CREATE TABLE vehicle (
	antifreezedate timestamp,
	chassisno text,
	check_date timestamp,
	colour text,
	comp_code text,
	companyletter bigint,
	compcode text,
	created timestamp,
	dateleft timestamp,
	datestarted timestamp,
	departmentlkrecid integer,
	descript text,
	engineno text,
	fleetno text,
	hasbeenanalogue boolean,
	hidden boolean,
	ignitionkey text,
	inspectiondate timestamp,
	lastupdate timestamp,
	latest_download text,
	latest_http_rec_code text,
	lksiteno integer,
	make text,
	model text,
	motdate timestamp,
	newrecord boolean,
	odometertype text,
	ownertype text,
	regnation smallint,
	regno text,
	servicedate timestamp,
	tacho2yearcheck timestamp,
	tachodigitalconvertdate timestamp,
	tachomedia text,
	tachorecaldate timestamp,
	tachounitlastread timestamp,
	taxdate timestamp,
	updated boolean,
	veh_code text,
	veh_make text,
	veh_model text,
	veh_reg text,
	vehcode text,
	vehrtid integer,
	vehrule text,
	vehtype text,
	vin text,
	visit_date timestamp
);

CREATE TABLE vehicles (
	membercode text
);

CREATE TABLE visit (
	hd_deleted integer,
	hd_id integer,
	hd_lastupdate timestamp
);

CREATE TABLE visitdetails (
	companycode text,
	dataobjectid bigint,
	notes text,
	visitid bigint
);

CREATE TABLE visitor (
	visitor_id integer,
	visitor_lastupdate timestamp
);

CREATE TABLE visits (
	dataobjectid bigint,
	visit bigint,
	visitdate timestamp
);

CREATE TABLE vu (
	ii_comcode text,
	ii_datetime timestamp,
	ii_vehicode text
);

CREATE TABLE wkworkdet (
	in_workdet_lkno integer,
	in_workshopdet_lkno integer
);

CREATE TABLE wkworkshopdet (
	in_workshopdet_lkno integer
);

CREATE TABLE wmsitedet (
	bo_updated integer,
	by_deleted integer,
	in_site_no integer,
	in_sitedet_lkno integer,
	st_company_code text
);

CREATE TABLE wmuserpermissionitem (
	cancreate boolean,
	candelete boolean,
	canread boolean,
	canupdate boolean,
	created timestamp,
	deleted boolean,
	description text,
	recid integer,
	servicetype text,
	token text,
	updated integer
);

CREATE TABLE wmuserpermissionprofile (
	compcode text,
	created timestamp,
	deleted boolean,
	description text,
	readonly boolean,
	recid integer,
	servicetype text,
	updated integer
);

CREATE TABLE worker_opts (
	access_rights text,
	admin_overview_enabled text,
	chart_admin_rights text,
	chart_any_vehicle boolean,
	chart_any_worker boolean,
	comp_letter text,
	domain text,
	last_accessed text,
	last_update timestamp,
	new_rec boolean,
	online_code text,
	preferred_distance_unit text,
	timezone text,
	updated integer,
	username text
);

CREATE TABLE worker_types (
	hazardous_worker boolean,
	junior_doctor boolean,
	mobile_worker boolean,
	night_worker boolean,
	passenger_vehicle boolean,
	service_type text,
	under_eu_regs boolean,
	valid boolean,
	young_worker boolean
);

CREATE TABLE workeropts (
	accessrights text,
	adminoverviewenabled text,
	chartadminrights text,
	chartanyvehicle boolean,
	chartanyworker boolean,
	completter text,
	domain text,
	lastaccessed text,
	lastupdate timestamp,
	onlinecode integer,
	preferreddistanceunit text,
	servernew text,
	serverupdate integer,
	timezone text,
	username text
);

CREATE TABLE wtd.worker_types (
	hazardous_worker boolean,
	id bigint,
	junior_doctor boolean,
	last_update timestamp,
	long_desc text,
	mobile_worker boolean,
	night_worker boolean,
	passenger_vehicle boolean,
	service_type text,
	short_desc text,
	type_code text,
	under_eu_regs boolean,
	valid boolean,
	young_worker boolean
);

CREATE TABLE wtd_departments (
	comp_letter text,
	dept text,
	lft integer,
	lk_id integer,
	lk_parent text,
	online_code text,
	rgt integer
);

CREATE TABLE wtd_new_times (
	act text,
	last_update timestamp,
	lk_mem_code integer,
	method text,
	on_server text,
	t timestamp
);

CREATE TABLE wtd_out_of_office_log (
	lk_rec_id bigint
);

CREATE TABLE wtd_override (
	lk_member_gid text,
	res_txt text,
	stamptime timestamp
);

CREATE TABLE wtd_planner (
	lk_member_gid text,
	lk_wtdactivity_gid text,
	overriden text,
	state text,
	wtd_end_time timestamp
);

CREATE TABLE wtd_site_access (
	comp_code text,
	created timestamp,
	domain text,
	lk_deleted boolean,
	lk_new text,
	lk_site_no integer,
	login_code text
);

CREATE TABLE wtd_time (
	wtd_at timestamp,
	wtd_event text,
	wtd_worker boolean
);

CREATE TABLE wtd_worker (
	card_current_lk_rrid integer,
	employee_type text,
	lk_mem_code integer,
	lk_wtd_last_entry bigint,
	wtd_dept bigint,
	assessment_category text,
	assessment_date timestamp,
	assessment_expiry_date timestamp,
	assessment_mem_code text,
	assessment_pass boolean,
	assessment_site_no integer,
	chart_location text,
	creation_date timestamp,
	driver_cpc_expiry timestamp,
	driver_dqc_number integer,
	hazardous_licence_expiry timestamp,
	hazardous_worker boolean,
	in_office_lk_site integer,
	junior_doctor boolean,
	junior_doctor_end text,
	last_card_reading_comment text,
	last_card_reading_exclude text,
	last_card_reading_state text,
	last_update timestamp,
	licence_authority text,
	licence_category_b text,
	licence_category_c text,
	licence_category_d text,
	licence_check text,
	licence_expiry timestamp,
	licence_nation text,
	licence_number integer,
	licence_photo_expiry timestamp,
	licence_points text,
	lk_agency_default text,
	medical_check text,
	mob_ver text,
	mobile_worker boolean,
	new_rec boolean,
	night_hours_agreement text,
	night_worker boolean,
	out_of_office text,
	passenger_vehicle boolean,
	passport_expiry timestamp,
	preferred_veh_rtid text,
	prohibited boolean,
	prohibited_date timestamp,
	prohibited_mem_code text,
	prohibited_reason text,
	prohibited_site_no integer,
	rp text,
	rp_fixed_date timestamp,
	rp_fixed_month text,
	start_of_day text,
	tacho_card_last_read text,
	under_eu_regs boolean,
	updated integer,
	assessment_name text,
	assessment_grade text
);

CREATE TABLE wtd_workers (
	last_update timestamp,
	lk_mem_code integer,
	server_new integer,
	server_update integer
);

-- In the order of Zenvavia.Model.WtdCompany's INSERT, which names no columns.
CREATE TABLE wtdcompany (
	onlinecode text,
	completter text,
	nighthoursagreement integer,
	referenceperiod smallint,
	referenceperioddate timestamp,
	defaultvehrule text,
	setchartmodemissuseinfringe boolean,
	defaultemploymap text,
	promptemploymap boolean,
	lastupdate timestamp,
	serverupdate boolean
);

CREATE TABLE wtdworker (
	assessmentcategory text,
	assessmentdatasrc text,
	assessmentdate timestamp,
	assessmentexpirydate timestamp,
	assessmentgrade text,
	assessmentmemcode text,
	assessmentname text,
	assessmentpass text,
	assessmentsiteno text,
	cardcurrentlkrrid integer,
	chartlocation text,
	creationdate timestamp,
	departmentid text,
	drivercpcexpiry timestamp,
	driverdqcnumber integer,
	employeetype text,
	hazardouslicenceexpiry timestamp,
	hazardousworker boolean,
	inofficesiteno text,
	juniordoctor boolean,
	juniordoctorend text,
	lastcardreadingcomment text,
	lastcardreadingexclude text,
	lastcardreadingstate text,
	lastupdate timestamp,
	licenceauthority text,
	licencecategoryb text,
	licencecategoryc text,
	licencecategoryd text,
	licencecheck text,
	licenceexpiry timestamp,
	licencenation text,
	licencenumber integer,
	licencephotoexpiry timestamp,
	licencepoints text,
	licencesource text,
	lkagencydefault text,
	lkmemcode text,
	lkwtdlastentry text,
	medicalcheck text,
	mobileworker boolean,
	mobver text,
	nighthoursagreement text,
	nightworker boolean,
	outofoffice text,
	passengervehicle boolean,
	passportexpiry timestamp,
	preferredvehrtid text,
	prohibited boolean,
	prohibiteddate timestamp,
	prohibitedmemcode text,
	prohibitedreason text,
	prohibitedsiteno text,
	referenceperiod text,
	referenceperioddate timestamp,
	referenceperiodmonth text,
	servernew text,
	serverupdate integer,
	startofday text,
	tachocardlastread text,
	undereurregs boolean,
	wtdstatus text
);

CREATE TABLE yard (
	siteregionlkrecid integer
);

CREATE TABLE tg_customer_contract (
	comp_code text,
	deleted boolean,
	lk_rec_id bigint,
	name text,
	rec_id integer,
	rt_created timestamp,
	rt_updated text,
	sector_lk_rec_id integer,
	updated integer
);

CREATE TABLE tg_market_sector (
	comp_code text,
	deleted boolean,
	lk_rec_id bigint,
	name text,
	rec_id integer,
	rt_created timestamp,
	rt_updated text,
	updated integer
);

CREATE TABLE site_area (
	comp_code text,
	deleted boolean,
	lk_rec_id bigint,
	name text,
	rec_id integer,
	region_lk_rec_id integer,
	rt_created timestamp,
	rt_updated text,
	supervisor_mem_code text,
	updated integer
);

CREATE TABLE site_region (
	comp_code text,
	deleted boolean,
	lk_rec_id bigint,
	name text,
	rec_id integer,
	rt_created timestamp,
	rt_updated text,
	supervisor_mem_code text,
	updated integer
);

CREATE TABLE tg_agency (
	address_1 text,
	address_2 text,
	address_3 text,
	agency text,
	agency_comp_code text,
	comp_code text,
	contact_name text,
	country text,
	county text,
	created timestamp,
	deleted boolean,
	email text,
	fax text,
	last_update timestamp,
	lk_rec_id bigint,
	phone_1 text,
	post_code text,
	rec_id integer,
	town text,
	updated integer
);

CREATE TABLE wtd_times (
	at_time_date timestamp,
	comp_code text,
	descript text,
	id bigint,
	lk_id integer,
	lk_mem_code integer,
	method text
);

CREATE TABLE worker_employment_period (
	comp_code text,
	date_left timestamp,
	date_started timestamp,
	last_update timestamp,
	lk_mem_code integer,
	lk_period_id integer,
	period_id integer,
	updated integer
);

CREATE TABLE sharedcomps (
	lk_compsid text
);

CREATE TABLE tp_tach_member4 (
	membercode text,
	lk_membercode text,
	surname text,
	firstname text,
	sitename text,
	mob_wrkr text,
	out_of_off text,
	lk_site_no integer
);

-- ---------------------------------------------------------------------------------------------
-- Functions the code calls
-- ---------------------------------------------------------------------------------------------

-- Removes a company's rows from the local database (011 frmMultiCompany "Remove Company",
-- frmSystem "Reset Company Database"): every row whose comp_code is the given code.
CREATE FUNCTION sys_reset_company_config(code text) RETURNS void AS $$
DECLARE t record;
BEGIN
	FOR t IN SELECT table_schema, table_name FROM information_schema.columns
		WHERE column_name = 'comp_code' AND table_schema IN ('public', 'wtd', 'rt')
	LOOP
		EXECUTE format('DELETE FROM %I.%I WHERE comp_code = $1', t.table_schema, t.table_name) USING code;
	END LOOP;
END $$ LANGUAGE plpgsql;

-- Without a code (011 DatabaseInstaller, on a new database): every company's rows.
CREATE FUNCTION sys_reset_company_config() RETURNS void AS $$
DECLARE t record;
BEGIN
	FOR t IN SELECT table_schema, table_name FROM information_schema.columns
		WHERE column_name = 'comp_code' AND table_schema IN ('public', 'wtd', 'rt')
	LOOP
		EXECUTE format('DELETE FROM %I.%I', t.table_schema, t.table_name);
	END LOOP;
END $$ LANGUAGE plpgsql;

-- 011 DatabaseInstaller and StartUp.SetDefaultServiceDetails call these after set-up. What the
-- server details are is the program's own setting (flags/registry, see README "Stand-ins"); no
-- code reads anything these set, so they set nothing. Both spellings of each skin are made:
-- DatabaseInstaller's short names and StartUp's lower-cased ApplicationSkins names.
CREATE FUNCTION sys_set_web_live() RETURNS void AS $$ $$ LANGUAGE sql;
DO $$
DECLARE s text;
BEGIN
	FOREACH s IN ARRAY ARRAY['aa', 'abbey', 'symerio', 'fw', 'fellows_dorvolix', 'zalrivex', 'zalrovia',
		'selmedor', 'braritia', 'nortera', 'man', 'bradeto', 'seldezo', 'fenbedor', 'rec', 'recovery',
		'jalberex', 'weltavik', 'rhacs', 'nortero', 'norrolia', 'peldator', 'veltalix', 'velvovex']
	LOOP
		EXECUTE format('CREATE FUNCTION %I() RETURNS void AS $f$ $f$ LANGUAGE sql', 'sys_set_server_' || s);
	END LOOP;
END $$;

-- 003 clsDbSetup: the data dictionary of a table and its fields, read by position. A table or
-- field with no sys_table / sys_field row is described from the catalogue.
CREATE FUNCTION sys_get_table_info(tname text, uschema text, ulang text, dschema text, dlang text)
RETURNS TABLE (name text, dbname text, system boolean, allow_delete boolean, schema text, language text,
	friendlyname text, label text, lockson boolean, description text, default_order text) AS $$
	SELECT c.relname::text, c.relname::text, COALESCE(st.system, false), COALESCE(st.allow_delete, true),
		uschema, ulang, c.relname::text, c.relname::text, false, c.relname::text, ''
	FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace AND n.nspname = 'public'
	LEFT JOIN sys_table st ON st.tablename = c.relname
	WHERE c.relkind = 'r' AND c.relname = lower(tname)
$$ LANGUAGE sql STABLE;

CREATE FUNCTION sys_get_table_layout(tname text, uname text)
RETURNS TABLE (tablename text, fieldname text, profile_name text, sequence integer, width integer) AS $$
	SELECT l.tablename, l.fieldname, l.profile_name, l.sequence, l.width FROM sys_table_layout l
	WHERE l.tablename = tname AND l.profile_name IN (uname, '*') ORDER BY l.sequence
$$ LANGUAGE sql STABLE;

CREATE FUNCTION sys_get_table_fields_info(tname text, uname text, uschema text, ulang text, dschema text, dlang text)
RETURNS TABLE (fieldname text, tablename text, type text, allow_null boolean, allow_nothing boolean,
	auto_increment boolean, decimal_places smallint, db_data_type text, app_data_type text, data_length smallint,
	isunique boolean, schema text, language text, username text, lookup text, derived boolean,
	default_control text, searchable boolean, sequence integer, friendlyname text, label text, tooltip text,
	help_reference text, default_value text, description text, column_width smallint, access_level text,
	input_mask text) AS $$
	SELECT c.column_name::text, c.table_name::text,
		CASE WHEN c.column_default LIKE 'nextval%' THEN 'PK' ELSE 'None' END,
		c.is_nullable = 'YES', true, COALESCE(c.column_default LIKE 'nextval%', false), COALESCE(c.numeric_scale, 0)::smallint,
		c.data_type::text,
		CASE c.data_type WHEN 'integer' THEN 'System.Int32' WHEN 'bigint' THEN 'System.Int64'
			WHEN 'smallint' THEN 'System.Int16' WHEN 'boolean' THEN 'System.Boolean'
			WHEN 'double precision' THEN 'System.Double' WHEN 'numeric' THEN 'System.Decimal'
			WHEN 'bytea' THEN 'System.Byte[]' WHEN 'timestamp without time zone' THEN 'System.DateTime'
			ELSE 'System.String' END,
		COALESCE(c.character_maximum_length, 0)::smallint, false, uschema, ulang, uname, '', false, '', true,
		c.ordinal_position::integer, c.column_name::text, c.column_name::text, '', '', '', c.column_name::text,
		100::smallint, 'W', ''
	FROM information_schema.columns c
	WHERE c.table_schema = 'public' AND c.table_name = lower(tname) ORDER BY c.ordinal_position
$$ LANGUAGE sql STABLE;

CREATE FUNCTION sys_get_field_info(tname text, fname text, uname text, uschema text, ulang text, dschema text, dlang text)
RETURNS TABLE (fieldname text, tablename text, type text, allow_null boolean, allow_nothing boolean,
	auto_increment boolean, decimal_places smallint, db_data_type text, app_data_type text, data_length smallint,
	isunique boolean, schema text, language text, username text, lookup text, derived boolean,
	default_control text, searchable boolean, sequence integer, friendlyname text, label text, tooltip text,
	help_reference text, default_value text, description text, column_width smallint, access_level text,
	input_mask text) AS $$
	SELECT * FROM sys_get_table_fields_info(tname, uname, uschema, ulang, dschema, dlang) f
	WHERE f.fieldname = lower(fname)
$$ LANGUAGE sql STABLE;

-- ---------------------------------------------------------------------------------------------
-- Flags the start reads (011 StartUp.CheckDatabaseVersion / CheckLanguageVersion, 006
-- VersionCheck.CheckAppVersion) and the rows 011 DatabaseInstaller clears.
-- ---------------------------------------------------------------------------------------------
INSERT INTO flags (users, name, value) VALUES
	('*', 'db_structure_version', '0.3.24'),
	('*', 'lang_dictionary_version', '0.0.6'),
	('*', 'Zenvavia.NET version', '2.3.3'),
	('*', 'ict_proxy_server', ''),
	('*', 'ict_proxy_user', ''),
	('*', 'ict_proxy_password', '');

-- ---------------------------------------------------------------------------------------------
-- 019 TM.Objects (and its TM.Settings members in 025)
-- ---------------------------------------------------------------------------------------------
-- TM.Settings.ClientAccounting: the usage counters of a day and user, sent by 022's sync.
CREATE TABLE client_accounting (
	client_id integer NOT NULL,
	user_lk_mem_code integer NOT NULL,
	day date NOT NULL,
	card_read integer NOT NULL DEFAULT 0,
	vu_read integer NOT NULL DEFAULT 0,
	chart_scanned integer NOT NULL DEFAULT 0,
	chart_centre_field integer NOT NULL DEFAULT 0,
	chart_analysed integer NOT NULL DEFAULT 0,
	chart_audit integer NOT NULL DEFAULT 0,
	chart_sent integer NOT NULL DEFAULT 0,
	chart_delete_client integer NOT NULL DEFAULT 0,
	chart_delete_server integer NOT NULL DEFAULT 0,
	chart_reanalyse integer NOT NULL DEFAULT 0,
	wtd_time integer NOT NULL DEFAULT 0,
	PRIMARY KEY (client_id, user_lk_mem_code, day)
);
-- TachoImage keys its rows by lk_rec_id (its insert reads the key back from lk_rec_id's sequence).
CREATE SEQUENCE tg_card_img_lk_rec_id_seq OWNED BY tg_card_img.lk_rec_id;
ALTER TABLE tg_card_img ALTER COLUMN lk_rec_id SET DEFAULT nextval('tg_card_img_lk_rec_id_seq');

-- ---------------------------------------------------------------------------------------------
-- 022 TM.Synchroniser (and its TM.Settings members in 025)
-- ---------------------------------------------------------------------------------------------
-- The device lock that DevicePIDLock claims (Utilities.IllegalExitRoutine also makes it).
INSERT INTO devicelock (lastupdate, remote1, remote2) VALUES (now(), 0, 'N');
-- SynchroniserLog: the run's row, its type and error text, and the counts of what it moved.
ALTER TABLE clientsynclog ALTER COLUMN lastsynctype TYPE text, ALTER COLUMN lastsyncerr TYPE text,
	ADD COLUMN upltimesadd integer, ADD COLUMN uplworkersadd integer, ADD COLUMN upldeptadd integer,
	ADD COLUMN uplusersadd integer, ADD COLUMN uplsitesadd integer, ADD COLUMN uplsitesupd integer,
	ADD COLUMN uplworkersupd integer, ADD COLUMN uplusersupd integer, ADD COLUMN upldeptupd integer,
	ADD COLUMN upldeptdel integer, ADD COLUMN uplworkersdel integer, ADD COLUMN uplusersdel integer,
	ADD COLUMN dwntimesadd integer, ADD COLUMN dwnworkersadd integer, ADD COLUMN dwndeptadd integer,
	ADD COLUMN dwnusersadd integer, ADD COLUMN dwnsitesadd integer, ADD COLUMN dwnleaveadd integer,
	ADD COLUMN dwndeptdel integer, ADD COLUMN dwnworkersdel integer, ADD COLUMN dwnusersdel integer,
	ADD COLUMN dwnleavedel integer, ADD COLUMN dwnremtimes integer, ADD COLUMN tsleavecommands integer;
ALTER TABLE servlog ADD COLUMN comp_code text;
ALTER TABLE synccontrol ALTER COLUMN syncpart TYPE integer USING syncpart::integer;
ALTER TABLE wtd_site_access ADD COLUMN updated integer, ADD COLUMN last_update timestamp;
-- 012 Site, as InsertSite saves the sites the server sends: ServerUpdate is a boolean.
ALTER TABLE site ALTER COLUMN serverupdate TYPE boolean USING serverupdate <> 0;
-- tmCompany's sync details: the must-sync flag and what SelectSubscription reports.
ALTER TABLE company_flags ADD COLUMN must_sync boolean, ADD COLUMN comp_letter text,
	ADD COLUMN membership_from timestamp, ADD COLUMN membership_to timestamp, ADD COLUMN demo_length integer,
	ADD COLUMN service_name text, ADD COLUMN service_product_name text, ADD COLUMN support_tel text,
	ADD COLUMN support_email text, ADD COLUMN site_url text;
-- The sync timings (hours; the interval in seconds); 0 takes the server's value or the default.
INSERT INTO flags (users, name, value) VALUES
	('*', 'SyncFailWarning', '0'),
	('*', 'SyncFailDeny', '0'),
	('*', 'SyncInterval', '0'),
	('*', 'DynSyncInterval', '0');

-- ---------------------------------------------------------------------------------------------
-- part 023 (TM.Tacho)
-- ---------------------------------------------------------------------------------------------
-- A card issue is keyed by lk_rrid, which its data object reads back from the column's sequence
-- (DriverCardIssueManager adds the issue of a card read for its driver).
CREATE SEQUENCE tg_card_issue_lk_rrid_seq OWNED BY tg_card_issue.lk_rrid;
ALTER TABLE tg_card_issue ALTER COLUMN lk_rrid SET DEFAULT nextval('tg_card_issue_lk_rrid_seq');
-- A card new to the database (AssociateDriver's new driver) is written by its number, and its
-- link to the company by the card and the company.
ALTER TABLE tg_card ADD PRIMARY KEY (card_no);
ALTER TABLE tg_card_comp ADD PRIMARY KEY (card_no, comp_code);
-- AssociateVehicle finds a vehicle by the registration it replaced.
ALTER TABLE tg_vehicle ADD COLUMN IF NOT EXISTS replacement_reg_no text;

-- ---------------------------------------------------------------------------------------------
-- part 013 (Zenvavia.VUTools)
-- ---------------------------------------------------------------------------------------------
-- DigitalFileImport moves a driver's and a vehicle's last-download dates forward after an import.
CREATE TABLE tbldriver (
	lkmembercode integer PRIMARY KEY,
	dtlastdrivercarddownload timestamp
);
CREATE TABLE tblvehicle (
	lkvehcode text NOT NULL,
	lkcompanycode text NOT NULL,
	dtlastvehicleunitdownload timestamp,
	PRIMARY KEY (lkvehcode, lkcompanycode)
);

-- ---------------------------------------------------------------------------------------------
-- part 024 (TM.Tacho.Analogue, and its TM.Settings members in 025)
-- ---------------------------------------------------------------------------------------------
-- ScanSettingsList: the scan settings of each scanner model that is certified for charts.
CREATE TABLE scan_settings (
	scanner_name text PRIMARY KEY,
	has_feeder boolean NOT NULL DEFAULT true,
	scan_duplex boolean NOT NULL DEFAULT false,
	brightness integer NOT NULL DEFAULT 0,
	contrast integer NOT NULL DEFAULT 0,
	threshold integer NOT NULL DEFAULT 128,
	auto_bright boolean NOT NULL DEFAULT false,
	overscan boolean NOT NULL DEFAULT false,
	set_area boolean NOT NULL DEFAULT false,
	area_top double precision NOT NULL DEFAULT 0,
	area_left double precision NOT NULL DEFAULT 0,
	area_bottom double precision NOT NULL DEFAULT 0,
	area_right double precision NOT NULL DEFAULT 0,
	version text,
	settings_date timestamp
);
-- AnalogueImage (019) saves and reads a chart's progress as dates and its disc's centre and
-- angle as numbers, which the analysis (AnalyseTachoChart) and the chart editor set.
ALTER TABLE at_chart_img ALTER COLUMN analysed TYPE timestamp USING NULL,
	ALTER COLUMN audited TYPE timestamp USING NULL,
	ALTER COLUMN centre_field_populated TYPE timestamp USING NULL,
	ALTER COLUMN submitted_zenvavia TYPE timestamp USING NULL,
	ALTER COLUMN submitted_fleetmaster TYPE timestamp USING NULL,
	ALTER COLUMN centre_point_x TYPE integer USING centre_point_x::integer,
	ALTER COLUMN centre_point_y TYPE integer USING centre_point_y::integer,
	ALTER COLUMN disk_angle TYPE numeric USING disk_angle::numeric,
	ALTER COLUMN lk_tg_customer_contract TYPE integer USING lk_tg_customer_contract::integer;

-- ---------------------------------------------------------------------------------------------
-- part 021 (TM.SignIn)
-- ---------------------------------------------------------------------------------------------
-- frmViewAll: the company's drivers signed in and out, and the company with its licence.
CREATE TABLE t_drivers (
	company text,
	surname text,
	christian_names text,
	work_place text,
	lock_status text,
	signed_in text,
	vehicle_vrn text
);
ALTER TABLE system_company_data ADD COLUMN company_active text;
-- frmSelectEmployee's worker search reads the codes as numbers and the flags as booleans.
ALTER TABLE tp_tach_member4 ALTER COLUMN membercode TYPE integer USING membercode::integer,
	ALTER COLUMN lk_membercode TYPE integer USING lk_membercode::integer,
	ALTER COLUMN mob_wrkr TYPE boolean USING mob_wrkr::boolean,
	ALTER COLUMN out_of_off TYPE boolean USING out_of_off::boolean,
	ADD COLUMN company_code text, ADD COLUMN preferred_name text;
ALTER TABLE tp_ass_mem_act ADD COLUMN mas_date_time timestamp;
-- EmployeeSignIn: the out-of-office overrides and the open planner rows of a member's local code
-- (a number in its SQL).
ALTER TABLE wtd_override ALTER COLUMN lk_member_gid TYPE integer USING lk_member_gid::integer;
ALTER TABLE wtd_planner ALTER COLUMN lk_member_gid TYPE integer USING lk_member_gid::integer;

-- ---------------------------------------------------------------------------------------------
-- part 018 (TM.Admin.Forms: the admin add/edit screens)
-- ---------------------------------------------------------------------------------------------
-- The data objects of the screens write each row by its key: a serial column, or (read here
-- too) the table's primary key; a column's text default is the default of a new row's field, and
-- its sys_field row (the data dictionary below) says how it is looked up and searched.
CREATE OR REPLACE FUNCTION sys_get_table_fields_info(tname text, uname text, uschema text, ulang text, dschema text, dlang text)
RETURNS TABLE (fieldname text, tablename text, type text, allow_null boolean, allow_nothing boolean,
	auto_increment boolean, decimal_places smallint, db_data_type text, app_data_type text, data_length smallint,
	isunique boolean, schema text, language text, username text, lookup text, derived boolean,
	default_control text, searchable boolean, sequence integer, friendlyname text, label text, tooltip text,
	help_reference text, default_value text, description text, column_width smallint, access_level text,
	input_mask text) AS $$
	SELECT c.column_name::text, c.table_name::text,
		CASE WHEN c.column_default LIKE 'nextval%' OR EXISTS (SELECT 1 FROM pg_index i JOIN pg_attribute a ON a.attrelid = i.indrelid
			AND a.attnum = ANY (i.indkey) WHERE i.indisprimary AND i.indrelid = ('public.' || c.table_name)::regclass
			AND a.attname = c.column_name) THEN 'PK' ELSE 'None' END,
		c.is_nullable = 'YES', true, COALESCE(c.column_default LIKE 'nextval%', false), COALESCE(c.numeric_scale, 0)::smallint,
		c.data_type::text,
		CASE c.data_type WHEN 'integer' THEN 'System.Int32' WHEN 'bigint' THEN 'System.Int64'
			WHEN 'smallint' THEN 'System.Int16' WHEN 'boolean' THEN 'System.Boolean'
			WHEN 'double precision' THEN 'System.Double' WHEN 'numeric' THEN 'System.Decimal'
			WHEN 'bytea' THEN 'System.Byte[]' WHEN 'timestamp without time zone' THEN 'System.DateTime'
			ELSE 'System.String' END,
		COALESCE(c.character_maximum_length, 0)::smallint, false, uschema, ulang, uname, COALESCE(sf.lookup, ''), false, '', COALESCE(sf.searchable, false),
		c.ordinal_position::integer, c.column_name::text, c.column_name::text, '', '',
		COALESCE(substring(c.column_default from '^''(.*)''::'), ''), c.column_name::text,
		100::smallint, 'W', ''
	FROM information_schema.columns c
	LEFT JOIN sys_field sf ON sf.tablename = c.table_name AND sf.fieldname = c.column_name
	WHERE c.table_schema = 'public' AND c.table_name = lower(tname) ORDER BY c.ordinal_position
$$ LANGUAGE sql STABLE;
-- The data objects flag a changed row for the sync with updated = true.
ALTER TABLE tg_vehicle ALTER COLUMN updated TYPE boolean USING updated <> 0;
ALTER TABLE site ALTER COLUMN updated TYPE boolean USING updated <> 0;
ALTER TABLE member ALTER COLUMN updated TYPE boolean USING updated <> 0;
ALTER TABLE member_type_lnk ALTER COLUMN updated TYPE boolean USING updated <> 0;
ALTER TABLE wtd_worker ALTER COLUMN updated TYPE boolean USING updated <> 0;
-- frmVehicle makes a new vehicle's code from its registration, cut to the code's length (the
-- 13 characters of a tachograph's registration).
ALTER TABLE tg_vehicle ALTER COLUMN veh_code TYPE varchar(13), ADD PRIMARY KEY (veh_code);
CREATE SEQUENCE site_lk_site_no_seq OWNED BY site.lk_site_no;
ALTER TABLE site ALTER COLUMN lk_site_no SET DEFAULT nextval('site_lk_site_no_seq');
CREATE SEQUENCE tg_agency_lk_rec_id_seq OWNED BY tg_agency.lk_rec_id;
ALTER TABLE tg_agency ALTER COLUMN lk_rec_id SET DEFAULT nextval('tg_agency_lk_rec_id_seq');
CREATE SEQUENCE site_region_lk_rec_id_seq OWNED BY site_region.lk_rec_id;
ALTER TABLE site_region ALTER COLUMN lk_rec_id SET DEFAULT nextval('site_region_lk_rec_id_seq');
CREATE SEQUENCE tg_market_sector_lk_rec_id_seq OWNED BY tg_market_sector.lk_rec_id;
ALTER TABLE tg_market_sector ALTER COLUMN lk_rec_id SET DEFAULT nextval('tg_market_sector_lk_rec_id_seq');
CREATE SEQUENCE tg_customer_contract_lk_rec_id_seq OWNED BY tg_customer_contract.lk_rec_id;
ALTER TABLE tg_customer_contract ALTER COLUMN lk_rec_id SET DEFAULT nextval('tg_customer_contract_lk_rec_id_seq');
-- Workers (019 rrDataObjectEmployee) and office users (rrDataObjectUser) are members kept in
-- tables of their own, found with every member (the duplicate-worker check reads member and
-- member_type_lnk); their keys come from one numbering, odd for workers and even for users.
CREATE SEQUENCE member_worker_lk_mem_code_seq START 1 INCREMENT 2;
CREATE SEQUENCE member_user_lk_mem_code_seq START 2 INCREMENT 2;
CREATE TABLE member_worker (lk_mem_code integer DEFAULT nextval('member_worker_lk_mem_code_seq')) INHERITS (member);
CREATE TABLE member_user (lk_mem_code integer DEFAULT nextval('member_user_lk_mem_code_seq')) INHERITS (member);
ALTER TABLE member_type_lnk ADD COLUMN service_type text;
CREATE SEQUENCE member_type_lnk_worker_lk_lnk_id_seq START 1 INCREMENT 2;
CREATE SEQUENCE member_type_lnk_user_lk_lnk_id_seq START 2 INCREMENT 2;
CREATE TABLE member_type_lnk_worker (lk_lnk_id integer DEFAULT nextval('member_type_lnk_worker_lk_lnk_id_seq'),
	type_code text DEFAULT 'WORKER') INHERITS (member_type_lnk);
CREATE TABLE member_type_lnk_user (lk_lnk_id integer DEFAULT nextval('member_type_lnk_user_lk_lnk_id_seq')) INHERITS (member_type_lnk);
ALTER TABLE wtd_worker ADD PRIMARY KEY (lk_mem_code);
-- frmWorker's duplicate-worker warning lists the similar workers of the company.
ALTER TABLE tmmembercompany ADD COLUMN IF NOT EXISTS companycode text;
-- Visits (019 rrDataObjectVisit*, 018 frmVisit): the visiting companies, their people, the visits
-- and their log; lk_id is the local key, id the server's.
CREATE TABLE wtd_visitors_comps (lk_id serial, id integer, online_code text, comp_letter text, comp_name text,
	updated boolean, deleted boolean);
CREATE TABLE wtd_visitors_people (lk_id serial, id integer, online_code text, comp_letter text, lk_comps_id integer,
	name text, updated boolean, deleted boolean, last_update timestamp);
CREATE TABLE wtd_visitors (lk_id serial, id integer, online_code text, comp_letter text, created timestamp,
	lk_comps_id integer, visit_date timestamp, updated boolean, deleted boolean);
CREATE TABLE wtd_visitors_log (lk_id serial, id integer, online_code text, comp_letter text, lk_comps_id integer,
	lk_people_id integer, at_date_time timestamp, descript text);

-- ---------------------------------------------------------------------------------------------
-- part 011 (TM: setup, company choice, system menu)
-- ---------------------------------------------------------------------------------------------
-- frmSystem's "Allow Multi Company" updates this row; StartUp reads it (tmSettings.IsMultiCompany).
INSERT INTO flags (users, name, value) VALUES ('*', 'multi_company', 'false');
-- The install script's version (DatabaseInstaller's rt_web_local_install_00_003_015, made from this
-- file): 008's Executor reads it back after the script and before each upgrade script.
INSERT INTO flags (users, name, value) VALUES ('*', 'dbversion', '00.003.015');

-- ---------------------------------------------------------------------------------------------
-- The data dictionary of the admin screens (003 clsDbSetup, 005 rrSearch, 004 rrLookupBox)
-- ---------------------------------------------------------------------------------------------
-- rrSearch (Find) offers a table's searchable fields and hands back its 'PK' fields; a field with
-- a lookup type has a sys_field_lookup row, read by position: its table or list, the value, display
-- code and display text columns and, for a HIERARCHICAL list, its nested-set columns. The data
-- objects add the company condition themselves (site, tg_vehicle, tg_agency: comp_code;
-- wtd_departments: online_code). A STATIC list is the sys_static_lookups rows of its name.
INSERT INTO sys_field (tablename, fieldname, type, searchable, lookup) VALUES
	('tg_vehicle', 'veh_code', 'PK', true, NULL),
	('tg_vehicle', 'reg_no', 'None', true, NULL),
	('tg_vehicle', 'descript', 'None', true, NULL),
	('tg_vehicle', 'fleet_no', 'None', true, NULL),
	('tg_vehicle', 'lk_site_no', 'None', false, 'DATABASE'),
	('tg_vehicle', 'reg_nation', 'None', false, 'STATIC'),
	('tg_vehicle', 'owner_type', 'None', false, 'STATIC'),
	('tg_vehicle', 'odometer_type', 'None', false, 'STATIC'),
	('tg_vehicle', 'veh_rule', 'None', false, 'STATIC'),
	('tg_vehicle', 'tacho_media', 'None', false, 'STATIC'),
	('site', 'lk_site_no', 'PK', false, NULL),
	('site', 'site_no', 'None', true, NULL),
	('site', 'name', 'None', true, NULL),
	('site', 'town', 'None', true, NULL),
	('site', 'post_code', 'None', true, NULL),
	('site', 'area_lk_rec_id', 'None', false, 'DATABASE'),
	('site', 'country', 'None', false, 'STATIC'),
	('site_area', 'lk_rec_id', 'PK', false, NULL),
	('site_area', 'rec_id', 'None', true, NULL),
	('site_area', 'name', 'None', true, NULL),
	('site_area', 'region_lk_rec_id', 'None', false, 'DATABASE'),
	('site_area', 'supervisor_mem_code', 'None', false, 'DATABASE'),
	('site_region', 'lk_rec_id', 'PK', false, NULL),
	('site_region', 'rec_id', 'None', true, NULL),
	('site_region', 'name', 'None', true, NULL),
	('site_region', 'supervisor_mem_code', 'None', false, 'DATABASE'),
	('wtd_departments', 'lk_id', 'PK', false, NULL),
	('wtd_departments', 'dept', 'None', true, NULL),
	('wtd_departments', 'lk_parent', 'None', false, 'HIERARCHICAL'),
	('tg_market_sector', 'lk_rec_id', 'PK', false, NULL),
	('tg_market_sector', 'rec_id', 'None', true, NULL),
	('tg_market_sector', 'name', 'None', true, NULL),
	('tg_customer_contract', 'lk_rec_id', 'PK', false, NULL),
	('tg_customer_contract', 'rec_id', 'None', true, NULL),
	('tg_customer_contract', 'name', 'None', true, NULL),
	('tg_customer_contract', 'sector_lk_rec_id', 'None', false, 'DATABASE'),
	('wtd_visitors_comps', 'lk_id', 'PK', false, NULL),
	('wtd_visitors_comps', 'comp_name', 'None', true, NULL),
	('member_user', 'lk_mem_code', 'PK', false, NULL),
	('member_user', 'c_name', 'None', true, NULL),
	('member_user', 's_name', 'None', true, NULL),
	('member_user', 'email', 'None', true, NULL),
	('member_user', 'lk_site_no', 'None', false, 'DATABASE'),
	('member_type_lnk_user', 'type_code', 'None', false, 'STATIC'),
	('worker_opts', 'access_rights', 'None', false, 'HIERARCHICAL'),
	('member_worker', 'lk_site_no', 'None', false, 'DATABASE'),
	('member_worker', 'supervisor_mem_code', 'None', false, 'DATABASE'),
	('member_worker', 'lk_tg_customer_contract', 'None', false, 'DATABASE'),
	('wtd_worker', 'wtd_dept', 'None', false, 'HIERARCHICAL'),
	('wtd_worker', 'employee_type', 'None', false, 'STATIC'),
	('wtd_worker', 'lk_agency_default', 'None', false, 'DATABASE'),
	('wtd_worker', 'preferred_veh_rtid', 'None', false, 'DATABASE'),
	('wtd_worker', 'last_card_reading_state', 'None', false, 'STATIC'),
	('wtd_worker', 'licence_nation', 'None', false, 'STATIC'),
	('wtd_worker', 'licence_category_b', 'None', false, 'STATIC'),
	('wtd_worker', 'licence_category_c', 'None', false, 'STATIC'),
	('wtd_worker', 'licence_category_d', 'None', false, 'STATIC'),
	('wtd_worker', 'assessment_site_no', 'None', false, 'DATABASE'),
	('wtd_worker', 'assessment_mem_code', 'None', false, 'DATABASE'),
	('wtd_worker', 'assessment_category', 'None', false, 'STATIC'),
	('wtd_worker', 'prohibited_site_no', 'None', false, 'DATABASE'),
	('wtd_worker', 'prohibited_mem_code', 'None', false, 'DATABASE'),
	('wtd_worker', 'prohibited_reason', 'None', false, 'STATIC');
INSERT INTO sys_field_lookup (tablename, fieldname, lookup_name, value_code, display_code) VALUES
	('tg_vehicle', 'lk_site_no', 'site', 'lk_site_no', 'name'),
	('tg_vehicle', 'reg_nation', 'NATION', 'lookup_code', 'display_code'),
	('tg_vehicle', 'owner_type', 'OWNER_TYPE', 'lookup_code', 'display_code'),
	('tg_vehicle', 'odometer_type', 'ODOMETER_TYPE', 'lookup_code', 'display_code'),
	('tg_vehicle', 'veh_rule', 'DEFAULT_VEH', 'lookup_code', 'display_code'),
	('tg_vehicle', 'tacho_media', 'TACHO_MEDIA', 'lookup_code', 'display_code'),
	('site', 'area_lk_rec_id', 'site_area', 'lk_rec_id', 'name'),
	('site', 'country', 'COUNTRY', 'lookup_code', 'display_code'),
	('site_area', 'region_lk_rec_id', 'site_region', 'lk_rec_id', 'name'),
	('site_area', 'supervisor_mem_code', 'member', 'mem_code', 's_name'),
	('site_region', 'supervisor_mem_code', 'member', 'mem_code', 's_name'),
	('tg_customer_contract', 'sector_lk_rec_id', 'tg_market_sector', 'lk_rec_id', 'name'),
	('member_user', 'lk_site_no', 'site', 'lk_site_no', 'name'),
	('member_type_lnk_user', 'type_code', 'MEMBER_TYPE', 'lookup_code', 'display_code'),
	('member_worker', 'lk_site_no', 'site', 'lk_site_no', 'name'),
	('member_worker', 'supervisor_mem_code', 'member', 'mem_code', 's_name'),
	('member_worker', 'lk_tg_customer_contract', 'tg_customer_contract', 'lk_rec_id', 'name'),
	('wtd_worker', 'employee_type', 'EMPLOYEE_TYPE', 'lookup_code', 'display_code'),
	('wtd_worker', 'lk_agency_default', 'tg_agency', 'lk_rec_id', 'agency'),
	('wtd_worker', 'preferred_veh_rtid', 'tg_vehicle', 'veh_rtid', 'reg_no'),
	('wtd_worker', 'last_card_reading_state', 'CARD_READING_STATE', 'lookup_code', 'display_code'),
	('wtd_worker', 'licence_nation', 'NATION', 'lookup_code', 'display_code'),
	('wtd_worker', 'licence_category_b', 'LICENCE_CATEGORY_B', 'lookup_code', 'display_code'),
	('wtd_worker', 'licence_category_c', 'LICENCE_CATEGORY_C', 'lookup_code', 'display_code'),
	('wtd_worker', 'licence_category_d', 'LICENCE_CATEGORY_D', 'lookup_code', 'display_code'),
	('wtd_worker', 'assessment_site_no', 'site', 'lk_site_no', 'name'),
	('wtd_worker', 'assessment_mem_code', 'member', 'mem_code', 's_name'),
	('wtd_worker', 'assessment_category', 'ASSESSMENT_CATEGORY', 'lookup_code', 'display_code'),
	('wtd_worker', 'prohibited_site_no', 'site', 'lk_site_no', 'name'),
	('wtd_worker', 'prohibited_mem_code', 'member', 'mem_code', 's_name'),
	('wtd_worker', 'prohibited_reason', 'PROHIBITED_REASON', 'lookup_code', 'display_code');
UPDATE sys_field_lookup SET display_text = 'display_descript' WHERE value_code = 'lookup_code';
-- The static lists that ship, in the start's language (Language.IntialiseLanguage: ENG): the
-- vehicle rules of a vehicle's rule box and TMCompanyForm's default rule (the names
-- DriverHoursCalculator reads from a vehicle's veh_rule) and TMCompanyForm's employment-map
-- defaults (the values tmCompany.DefaultEmploymentMap is compared with).
INSERT INTO sys_static_lookups (lookup, language, lookup_code, display_code) VALUES
	('DEFAULT_VEH', 'ENG', 'No Rule Enforced', 'No Rule Enforced'),
	('DEFAULT_VEH', 'ENG', 'GB Rule', 'GB Rule'),
	('DEFAULT_VEH', 'ENG', 'Own Account', 'Own Account'),
	('DEFAULT_VEH', 'ENG', 'EU Rule', 'EU Rule'),
	('DEFAULT_VEH', 'ENG', 'UK-(EU Operation)', 'UK-(EU Operation)'),
	('DEFAULT_EA', 'ENG', 'all', 'all'),
	('DEFAULT_EA', 'ENG', 'none', 'none'),
	('DEFAULT_EA', 'ENG', 'last_day', 'last_day');
INSERT INTO sys_field_lookup (tablename, fieldname, lookup_name, value_code, display_code, h_left, h_right, h_primary_key, h_parent)
	SELECT t, f, 'wtd_departments', 'lk_id', 'dept', 'lft', 'rgt', 'lk_id', 'lk_parent'
	FROM (VALUES ('wtd_departments', 'lk_parent'), ('worker_opts', 'access_rights'), ('wtd_worker', 'wtd_dept')) v (t, f);
-- A site area saved through Site areas → New is keyed by lk_rec_id, the value the site's area box lists.
CREATE SEQUENCE site_area_lk_rec_id_seq OWNED BY site_area.lk_rec_id;
ALTER TABLE site_area ALTER COLUMN lk_rec_id SET DEFAULT nextval('site_area_lk_rec_id_seq');
-- Departments (019 rrDataObjectDepartment): the columns it writes; lk_id is the local key the
-- department boxes list, id the server's (tmCache.GetDepartmentId).
CREATE SEQUENCE wtd_departments_lk_id_seq OWNED BY wtd_departments.lk_id;
ALTER TABLE wtd_departments ALTER COLUMN lk_id SET DEFAULT nextval('wtd_departments_lk_id_seq'),
	ADD COLUMN id integer, ADD COLUMN last_update timestamp, ADD COLUMN night_hours_agreement text,
	ADD COLUMN updated boolean, ADD COLUMN deleted boolean;
-- An office user's web login (019 rrDataObjectUserLogin, frmUser): a login of domain 'web', found
-- with every login (the admin login reads login); confirm_pass is the form's password check,
-- described here and not written. Its options row (rrDataObjectWorkerOptionsChild) shows the chart
-- rights as check boxes and is keyed, as it is found, by its login; both flag a changed row with
-- updated = true.
ALTER TABLE login ALTER COLUMN updated TYPE boolean USING updated <> 0;
ALTER TABLE worker_opts ALTER COLUMN updated TYPE boolean USING updated <> 0,
	ALTER COLUMN chart_admin_rights TYPE boolean USING chart_admin_rights::boolean, ADD PRIMARY KEY (username, domain);
CREATE TABLE login_user (domain text DEFAULT 'web', confirm_pass text, PRIMARY KEY (login_code, domain)) INHERITS (login);
-- frmUploadLog reads the company's own upload log, <company code>_tUploadLog. It is made with the
-- company's row (022 SetupClient through tmCompany.AddCompany), by the schema's owner, for the
-- user who sets the company up.
CREATE FUNCTION sys_setup_company_tables() RETURNS trigger AS $$
DECLARE t text := lower(NEW.comp_code) || '_tuploadlog';
BEGIN
	EXECUTE format('CREATE TABLE IF NOT EXISTS public.%I (recid integer, uploaddate date, uploaduser text, '
		'updatetime timestamp, calname text, idlname text, tablename text, recordid1 text, recordid2 text, '
		'recordid3 text, recordid4 text, action text)', t);
	EXECUTE format('GRANT SELECT ON public.%I TO SESSION_USER', t);
	RETURN NEW;
END $$ LANGUAGE plpgsql SECURITY DEFINER;
CREATE TRIGGER company_setup AFTER INSERT ON company FOR EACH ROW EXECUTE FUNCTION sys_setup_company_tables();
