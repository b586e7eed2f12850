-- Called as "EXEC DATE_REPORT N'criteria',ordinaryStage,transmittalStage,releaseStage, N'reportOn', N'areaCodeIds',
-- N'taskGeno', N'docGeno', N'sortOrder', N'projectIds', N'PLANNED|FORECAST', N'planStageName', N'docOrigin',
-- N'originName'" (cCustomReports.20.cs:82). Tables[0]: one row per task. The caller reads TASK_IDW, DOC_NO, GENO_KEY,
-- RULE_ID, TRANS_REF_NO, APP_STATUS_CODE, CLIENT_REF and the stage-date columns "<stage>(PLANNED)", "<stage>(FORECAST)",
-- "<stage>(ACTUAL)" (cCustomReports.20.cs:106-880); it sorts, filters on the report-on date and adds the
-- "(ScheduledPercentage)" columns itself.
-- Plain form: of the filters only the project list is applied (the two callers, cCustomReports.9.cs:380 and
-- cCustomReports.10.cs:402, pass other values in the other places). Summary tasks are left out. The stage columns
-- are named by data (one per rule stage) and would need dynamic SQL; only the fixed "Start" stage is returned, from
-- the task's planned, forecast and actual start dates. RULE_ID is NULL: a row is a task, not one of its rules.
-- TRANS_REF_NO is the document's latest transmittal; APP_STATUS_CODE and CLIENT_REF are the document's.
CREATE PROCEDURE DATE_REPORT @CRITERIA NVARCHAR(MAX), @ORDINARY_STAGE INT, @TRANSMITTAL_STAGE INT, @RELEASE_STAGE INT,
    @REPORT_ON NVARCHAR(50), @AREA_CODE_IDS NVARCHAR(MAX), @TASK_GENO NVARCHAR(MAX), @DOC_GENO NVARCHAR(MAX),
    @SORT_ORDER NVARCHAR(MAX), @PROJECT_IDS NVARCHAR(MAX), @PLAN_FORECAST NVARCHAR(20) = N'PLANNED',
    @PLAN_STAGE_NAME NVARCHAR(MAX) = N'', @DOC_ORIGIN NVARCHAR(MAX) = N'', @ORIGIN_NAME NVARCHAR(MAX) = N''
AS
BEGIN
    CREATE TABLE #DATE_REPORT (
        TASK_IDW INT, TASK_CODE NVARCHAR(100), TASK_NAME NVARCHAR(255), DOC_NO NVARCHAR(100), GENO_KEY INT, RULE_ID INT,
        TRANS_REF_NO NVARCHAR(100), APP_STATUS_CODE NVARCHAR(100), CLIENT_REF NVARCHAR(100),
        [Start(PLANNED)] DATETIME, [Start(FORECAST)] DATETIME, [Start(ACTUAL)] DATETIME);

    INSERT INTO #DATE_REPORT (TASK_IDW, TASK_CODE, TASK_NAME, DOC_NO, GENO_KEY, RULE_ID, TRANS_REF_NO, APP_STATUS_CODE,
        CLIENT_REF, [Start(PLANNED)], [Start(FORECAST)], [Start(ACTUAL)])
    SELECT WD.TASK_ID, WD.TASK_CODE, WD.TASK_NAME, WD.DOC_NO, WD.GENO_KEY, NULL,
        (SELECT TOP 1 TM.TRANS_REF_NO FROM DOC_INFO DI INNER JOIN TRANS_DOC_DET TDD ON TDD.IDOC_ID = DI.IDOC_ID
            INNER JOIN TRANSMITTAL_MST TM ON TM.TRANS_ID = TDD.TRANS_ID WHERE DI.DOC_NO = WD.DOC_NO ORDER BY TM.TRANS_ID DESC),
        (SELECT TOP 1 DI.APP_STAT_CODE FROM DOC_INFO DI WHERE DI.DOC_NO = WD.DOC_NO),
        ISNULL((SELECT TOP 1 DI.CLIENT_REF FROM DOC_INFO DI WHERE DI.DOC_NO = WD.DOC_NO), WD.CLIENT_REF),
        WD.PLAN_START_DATE, WD.FORECAST_START_DATE, WD.ACT_START_DATE
    FROM WBS_HEADER WH INNER JOIN WBS_DETAILS WD ON WD.WBS_ID = WH.WBS_ID
    WHERE ',' + @PROJECT_IDS + ',' LIKE '%,' + CONVERT(VARCHAR, WH.ORDER_ID) + ',%'
      AND ISNULL(WD.IS_SUMMARY, 0) = 0;

    SELECT * FROM #DATE_REPORT ORDER BY TASK_IDW;
    DROP TABLE #DATE_REPORT;
END
