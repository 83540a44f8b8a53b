// Accounts page: the table with its Active pane.
const ACCOUNT_TABLE = '#admin-panel-account-index-table';

$(function () {
    LAM.table(ACCOUNT_TABLE, '/AdminPanel/Account/Load', [
        { data: 'displayName', title: 'common.admin_panel.account.display_name', searchable: true, render: LAM.escape },
        { data: 'username', title: 'common.admin_panel.account.username', searchable: true, render: LAM.escape },
        { data: 'active', title: 'common.admin_panel.account.active', pane: true, render: x => LAM.text(x ? 'web.global.active' : 'web.global.inactive') },
        {
            data: 'id', orderable: false, className: 'text-end', render: id => '<div class="btn-list justify-content-end">' +
                LAM.modalButton('#account-update-modal', { id }, LAM.text('web.admin_panel.account.update_modal_title')) +
                LAM.modalButton('#account-update-password-modal', { id }, LAM.text('web.admin_panel.account.update_password_modal_title')) +
                LAM.modalButton('#account-delete-modal', { id }, LAM.text('web.global.delete'), 'btn-danger') + '</div>'
        }
    ]);
});
