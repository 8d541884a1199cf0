-- The site's database, on the PostgreSQL behind the SQL Server stand-in (stubs/SqlServer).
-- Unquoted names fold to lower case; the site reads its columns without regard to case.

create table admin (
    id serial primary key,
    username varchar(20) not null,
    userpass varchar(50) not null
);
insert into admin (username, userpass) values ('admin', 'admin');

create table tblUser (
    id serial primary key,
    UserID integer generated always as (id) stored,
    UserName varchar(50) not null,
    Psw varchar(50),
    性别 varchar(10),
    年龄 varchar(20),
    备注 text,
    kind varchar(10) default '0',
    联系方式 varchar(100),
    国家 varchar(50),
    民族 varchar(50),
    政治面貌 varchar(50),
    婚否 varchar(10),
    毕业院校 varchar(100),
    学历 varchar(50),
    专业 varchar(100),
    电话 varchar(50),
    家庭地址 varchar(200),
    email varchar(100),
    主要语言 varchar(50),
    会员子类 varchar(50),
    申请认证 integer default 0,
    isApply integer default 0,
    Categoryid integer default 0,
    subCategoryid integer default 0
);

-- Main categories; bmzd has the same shape (Info_Bmzd.aspx?tblName= edits either).
create table 大类 (id serial primary key, sName varchar(50), iDesc integer default 0);
create table bmzd (id serial primary key, sName varchar(50), iDesc integer default 0);

-- Subcategories: Class_Edit reads id, 名称, 大类 by position; 大类 holds the main category's name.
create table tblClass (id serial primary key, 名称 varchar(50), 大类 varchar(50));

-- Topics (回复ID null, 类别ID the subcategory) and replies (回复ID the topic's id).
create table tblBBS (
    id serial primary key,
    标题 varchar(200),
    人员ID varchar(50),
    内容 text,
    回复ID integer,
    类别ID integer,
    时间 timestamp default localtimestamp,
    访问次数 integer default 0
);

create table tbl广告 (id serial primary key, 备注 varchar(200), 内容 text, 时间 timestamp default localtimestamp);

create table tblhuodong (id serial primary key, 名称 varchar(100), hdtime timestamp);
create table tblFormDaoJiao (id serial primary key, uid integer, hdid integer, Name varchar(50));
create table tblFormZhujiao (id serial primary key, uid integer, hdid integer, Name varchar(50));

create view viwBBs as
    select b.id, b.标题, b.内容, b.人员ID, b.时间, b.访问次数, b.类别ID as subCategoryid, c.名称,
           d.sName as 大类, d.id as CategroyID,
           (select count(*) from tblBBS h where h.回复ID = b.id) as hfCount
    from tblBBS b
    left join tblClass c on c.id = b.类别ID
    left join 大类 d on d.sName = c.大类
    where b.回复ID is null;

create view viwHfBBs as
    select id, 标题, 内容, 人员ID, 时间, 回复ID from tblBBS where 回复ID is not null;

-- A topic's thread: the topic itself and its replies, under the topic's id.
create view 人员回复 as
    select id, cast(coalesce(回复ID, id) as varchar) as 帖子Id, 标题, 内容, 人员ID, 时间, 访问次数, 回复ID
    from tblBBS;

create view viw版主管理 as
    select u.UserID, u.UserName, d.sName as 大类, c.名称 as 子类
    from tblUser u
    left join 大类 d on d.id = u.Categoryid
    left join tblClass c on c.id = u.subCategoryid
    where coalesce(u.Categoryid, 0) <> 0 or coalesce(u.subCategoryid, 0) <> 0;

create function isnull(anyelement, anyelement) returns anyelement
    language sql immutable as 'select coalesce($1, $2)';

create function getdate() returns timestamp
    language sql stable as 'select localtimestamp';

-- The text files of a folder (a Windows path is accepted), one row per non-empty line, split at
-- commas into 名称, sClass, 人数 and numbered by id; at most count rows.
create schema dbo;
create function dbo.fn_SplitContent(path text, count integer)
    returns table (id integer, 名称 text, sClass integer, 人数 integer)
    language plpgsql as $$
declare
    folder text := rtrim(replace(path, '\', '/'), '/');
    line text;
    part text[];
begin
    id := 0;
    for line in
        select l from (select f from pg_ls_dir(folder) as f where f like '%.txt' order by f) files,
                      regexp_split_to_table(pg_read_file(folder || '/' || files.f), E'\r?\n') as l
        where trim(l) <> ''
    loop
        exit when id >= count;
        part := string_to_array(line, ',');
        id := id + 1;
        名称 := trim(part[1]);
        sClass := trim(part[2])::integer;
        人数 := trim(part[3])::integer;
        return next;
    end loop;
end $$;

alter database person set search_path = public, dbo;
