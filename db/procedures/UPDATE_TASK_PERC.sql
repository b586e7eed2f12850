-- Called as "EXEC UPDATE_TASK_PERC N'<WBS_ID list>',0" before a report reads the tasks (cCustomReports.TaskBasedReport.cs:323,
-- cCustomReports.TaskBasedReport.Named.cs:296, Nucleus_GateWay/cWorkBreakdownStructure.cs:27); only the return code is read.
-- For each task of the listed WBSs that is not a summary task, PLANNED_PERCENT (FORECAST_PERCENT) becomes the share
-- of its planned (forecast) start-to-finish period that has passed now: 0 before the start, 100 from the finish on.
-- A task without both dates keeps its value. Summary tasks are rolled up by UPDATE_SUMMARY_TASK_STATUS.
-- @FLAG is 0 at every call and changes nothing.
CREATE PROCEDURE UPDATE_TASK_PERC @WBS_IDS NVARCHAR(MAX), @FLAG INT = 0
AS
BEGIN
    UPDATE WBS_DETAILS SET
        PLANNED_PERCENT = CASE
            WHEN PLAN_START_DATE IS NULL OR PLAN_FINISH_DATE IS NULL THEN PLANNED_PERCENT
            WHEN DATEDIFF(MINUTE, PLAN_START_DATE, GETDATE()) <= 0 THEN 0
            WHEN DATEDIFF(MINUTE, GETDATE(), PLAN_FINISH_DATE) <= 0 THEN 100
            ELSE ROUND(DATEDIFF(MINUTE, PLAN_START_DATE, GETDATE()) * 100.0 / DATEDIFF(MINUTE, PLAN_START_DATE, PLAN_FINISH_DATE), 2) END,
        FORECAST_PERCENT = CASE
            WHEN FORECAST_START_DATE IS NULL OR FORECAST_FINISH_DATE IS NULL THEN FORECAST_PERCENT
            WHEN DATEDIFF(MINUTE, FORECAST_START_DATE, GETDATE()) <= 0 THEN 0
            WHEN DATEDIFF(MINUTE, GETDATE(), FORECAST_FINISH_DATE) <= 0 THEN 100
            ELSE ROUND(DATEDIFF(MINUTE, FORECAST_START_DATE, GETDATE()) * 100.0 / DATEDIFF(MINUTE, FORECAST_START_DATE, FORECAST_FINISH_DATE), 2) END
    WHERE ISNULL(IS_SUMMARY, 0) = 0
      AND ',' + @WBS_IDS + ',' LIKE '%,' + CONVERT(VARCHAR, WBS_ID) + ',%';
END
